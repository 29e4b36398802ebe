using System.Collections.Generic;
using ExitGames.Client.Photon;
using Photon.LoadBalancing.ObneLio.Games;
using SimpleJSON;
using UnityEngine;

/// <summary>
/// Sends Up/Down game requests and hands their replies to the open UpDownRanking.
/// </summary>
public static class UpDownNetwork
{
    /// <summary>
    /// The Up/Down game's message (operation 101, key 102 the game, key 103 sub-operation 1) with
    /// the request's JSON as text under key 1; the reply comes back the same way.
    /// </summary>
    public static void SendResquest(RequestBase request)
    {
        Debug.Log("UpDown request " + request.Data);
        MiniGameManager.SendMessage(new Dictionary<byte, object>() {
            { (byte)102, (int)GameCode.UP_DOWN },
            { (byte)103, 1 },
            { (byte)1, request.Data.ToString() }
        });
    }

    /// <summary>
    /// Key 1 holds the reply's JSON ("codeRun", then its own fields: "getRanking" has "moneyType"
    /// and "data", rows of "displayName" and "balance").
    /// </summary>
    public static void OnOperationResponse(OperationResponse operationResponse)
    {
        ResponseBase response = new ResponseBase { Data = JSONNode.Parse((string)operationResponse[1]).AsObject };
        Debug.Log("UpDown response " + response.Data);
        UpDownRanking ranking = Object.FindObjectOfType<UpDownRanking>();
        if ((string)response.Data["codeRun"] == "getRanking" && ranking != null)
        {
            ranking.GotResponse(response);
        }
    }
}
