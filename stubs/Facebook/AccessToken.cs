// Stand-in for the Facebook SDK's AccessToken: the values of a signed-in account.
using System;
using System.Collections.Generic;

namespace Facebook.Unity
{
	public class AccessToken
	{
		public AccessToken(string tokenString, string userId, DateTime expirationTime, IEnumerable<string> permissions, DateTime? lastRefresh)
		{
			// Nothing is checked here; the SDK throws on an empty token or user id.
			TokenString = tokenString;
			UserId = userId;
			ExpirationTime = expirationTime;
			Permissions = permissions;
			LastRefresh = lastRefresh;
		}

		public string TokenString { get; private set; }
		public DateTime ExpirationTime { get; private set; }
		public IEnumerable<string> Permissions { get; private set; }
		public string UserId { get; private set; }
		public DateTime? LastRefresh { get; private set; }
	}
}
