using Photon.LoadBalancing.ObneLio.Games;

/// <summary>
/// Sends Up/Down game requests and hands their replies to the open UpDownRanking.
/// </summary>
public static class UpDownNetwork
{
    public static void SendResquest(RequestBase request)
    {
        throw new System.NotImplementedException("Up/Down ranking and history, and the test card panel");
    }
}
