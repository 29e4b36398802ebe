using System;
using System.Collections.Generic;

/// <summary>
/// The Facebook sign-in that the FACEBOOK login sends to the server as JSON.
/// </summary>
public class FacebookAccessToken
{
    public string TokenString { get; set; }
    public DateTime ExpirationTime { get; set; }
    public IEnumerable<string> Permissions { get; set; }
    public string UserId { get; set; }
    public DateTime? LastRefresh { get; set; }
}
