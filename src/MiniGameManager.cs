using System.Collections.Generic;
using ExitGames.Client.Photon;
using Photon.LoadBalancing.KpServer.BaseMiniGame.Games;
using UnityEngine;

/// <summary>
/// Holds the mini games keyed by their code and routes their server replies.
/// </summary>
public class MiniGameManager : MonoBehaviour
{
	public static MiniGameManager Instance;

	public Dictionary<int, IGame> Games = new Dictionary<int, IGame>();

	void Awake()
	{
		Instance = this;
	}

	public static void JoinGameRequest(GameCode code)
	{
		throw new System.NotImplementedException("Mini games and Tai Xiu");
	}

	public static void SendMessage(Dictionary<byte, object> data)
	{
		throw new System.NotImplementedException("Mini games and Tai Xiu");
	}

	public static void OnOperationResponse(OperationResponse operationResponse)
	{
		throw new System.NotImplementedException("Mini games and Tai Xiu");
	}

	public void ShowGameBoard(GameCode code)
	{
		throw new System.NotImplementedException("Mini games and Tai Xiu");
	}

	public void HideGameBoard(GameCode code)
	{
		throw new System.NotImplementedException("Mini games and Tai Xiu");
	}
}
