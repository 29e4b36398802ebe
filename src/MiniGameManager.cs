using System.Collections.Generic;
using ExitGames.Client.Photon;
using Photon.LoadBalancing.KpServer.BaseMiniGame.Games;
using UnityEngine;

/// <summary>
/// Holds the mini games keyed by their code and routes their server messages: requests go out as
/// operation 101 with the game under key 102 and the sub-operation under key 103, and replies to
/// operation 101 come back the same way.
/// </summary>
public class MiniGameManager : MonoBehaviour
{
	public static MiniGameManager Instance;

	public TaiXiuBoardController TaiXiuBoard;
	public SlotMachine SlotMachineBoard;

	public Dictionary<int, IGame> Games = new Dictionary<int, IGame>();

	void Awake()
	{
		Instance = this;
		SlotMachineBoard.Code = (int)GameCode.SLOT_MACHINE;
		// The lobby opens only enabled games; the others give "in development".
		TaiXiuBoard.Enable = true;
		SlotMachineBoard.Enable = true;
	}

	/// <summary>
	/// Runs after the boards' Awake, where Tai Xiu takes its code; the boards stay hidden until
	/// their game is joined.
	/// </summary>
	void Start()
	{
		foreach (IGame game in new IGame[] { TaiXiuBoard, SlotMachineBoard })
		{
			Games[game.Code] = game;
			((MonoBehaviour)game).gameObject.SetActive(false);
		}
	}

	public static void JoinGameRequest(GameCode code)
	{
		PopupLoading.Show(true);
		SendMessage(new Dictionary<byte, object>() {
			{ (byte)102, (int)code },
			{ (byte)103, 100 }
		});
	}

	public static void SendMessage(Dictionary<byte, object> data)
	{
		PhotonNetwork.networkingPeer.OpCustom((byte)101, data, true);
	}

	public static void OnOperationResponse(OperationResponse operationResponse)
	{
		IGame game;
		if (Instance.Games.TryGetValue((int)operationResponse[102], out game))
		{
			game.OnOperationResponse((int)operationResponse[103], operationResponse);
		}
	}

	public void ShowGameBoard(GameCode code)
	{
		MonoBehaviour board = (MonoBehaviour)Games[(int)code];
		// Back on screen, also a board that a close moved off screen while it kept playing.
		board.transform.localPosition = Vector3.zero;
		board.gameObject.SetActive(true);
	}

	/// <summary>
	/// An auto-playing slot machine, which its OnCloseGame moved off screen, stays active.
	/// </summary>
	public void HideGameBoard(GameCode code)
	{
		if (code == GameCode.SLOT_MACHINE && SlotMachineBoard.isAuto)
			return;
		((MonoBehaviour)Games[(int)code]).gameObject.SetActive(false);
	}
}
