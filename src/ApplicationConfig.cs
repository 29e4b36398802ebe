/// <summary>
/// Build settings sent with every login: CP_ID is the distribution (content provider) id.
/// </summary>
public static class ApplicationConfig
{
    public static string CP_ID = "1";
}
