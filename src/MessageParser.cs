using System.Collections.Generic;
using ExitGames.Client.Photon;
using UnityEngine;

/// <summary>
/// Reads the server's replies and notices. Each carries the tag of its message under key 100.
/// </summary>
public class MessageParser
{
	public static void parse(OperationResponse operationResponse)
	{
		object tag = operationResponse[100];
		if (tag == null)
		{
			Debug.Log("MessageParser: no tag in operation " + operationResponse.OperationCode);
			return;
		}
		switch ((int)tag)
		{
			case 1:
			case 2:
				// A register reply reads as a login reply: the new player is logged in.
				onLogin(operationResponse);
				break;
			case 3:
				// The account logged in on another device (no keys); the server drops the link next.
				NetworkController.isLoggedByAnother = true;
				break;
			case 10:
				onBoardList(operationResponse);
				break;
			case 11:
				onJoinBoard(operationResponse);
				break;
			case 14:
				onMailCount(operationResponse);
				break;
			case 15:
				// Bonus notice: key 1 tells whether a bonus can be taken now.
				if ((bool)operationResponse[1])
					GameController.Instance.PanelGeneral.showAllowBonus();
				else
					GameController.Instance.PanelGeneral.hideAllowBonus();
				break;
			case 16:
				// Chat notice: key 1 the line for the lobby chat.
				GameController.Instance.PanelGeneral.ShowChatText((string)operationResponse[1]);
				break;
			case 22:
				// Balance notice: 1 user id, 2 Zen, 3 Gold; notices for other users are ignored.
				Mine.setBalance((long)operationResponse[2], (long)operationResponse[3], (int)operationResponse[1]);
				break;
			case 23:
				// Rename notice: 1 the new display name.
				Mine.rename((string)operationResponse[1]);
				break;
			default:
				Debug.Log("MessageParser: unknown tag " + tag);
				break;
		}
	}

	/// <summary>
	/// Login (and register) reply: key 1 tells whether it succeeded, key 2 the refusal's message; then the player
	/// (3 id, 4 user name, 5 display name, 6 phone, 7 Zen, 8 Gold, 9 invite flag, 10 status text,
	/// 11 register time, 12 level) and 13 the games, each { id, name, active, sort }.
	/// </summary>
	static void onLogin(OperationResponse response)
	{
		if (!Accepted(response))
			return;
		// Logged in again: a later outage gets all its reconnect tries.
		NetworkController.Instance.CountReconnect = 0;
		Mine.init((int)response[3], (string)response[4], (string)response[5], (string)response[6], (long)response[7], (long)response[8],
			(bool)response[9], (string)response[10], (string)response[11], (int)response[12]);
		NotificationManager.RequestDeviceToken();
		GameController.IsLogin = true;
		GameController.IsLogout = false;
		PlayerPrefs.SetString("LastLogin", GameController.LoginType.ToString());
		if (GameController.LoginType == LoginType.NORMAL && GameController.Instance.PanelLogin.CheckBoxSavePassword.value)
		{
			PlayerPrefs.SetString("Username", Mine.Name);
			PlayerPrefs.SetString("Password", Mine.Password);
		}
		else if (GameController.LoginType == LoginType.NORMAL)
		{
			// Not saved: an earlier account's name and password are forgotten as well.
			PlayerPrefs.DeleteKey("Username");
			PlayerPrefs.DeleteKey("Password");
		}
		GameController.ListGames = new List<CGame>();
		foreach (object[] game in (object[])response[13])
		{
			GameController.ListGames.Add(new CGame { Id = (GameCode)(int)game[0], Name = (string)game[1], Active = (bool)game[2], Sort = (int)game[3] });
		}
		GameController.Instance.setScreen(ScreenCode.LOBBY);
	}

	/// <summary>
	/// A reply to a request that the server may refuse: key 1 tells whether it succeeded, key 2 the
	/// refusal's message, shown as a toast. The loading popup hides either way.
	/// </summary>
	static bool Accepted(OperationResponse response)
	{
		PopupLoading.Hide();
		if (!(bool)response[1])
			PopupToast.Show((string)response[2]);
		return (bool)response[1];
	}

	/// <summary>
	/// Board list reply: 1 game, 2 room type, 3 currency, 4 the boards, each { id, name, bet,
	/// players, max players, board type }; 5 and 6 the bets allowed in Zen and in Gold.
	/// </summary>
	static void onBoardList(OperationResponse response)
	{
		PopupLoading.Hide();
		BoardConfig.GameTableConfigs = new Dictionary<string, List<int>> {
			{ TypeMoney.Zen.ToString(), new List<int>((int[])response[5]) },
			{ TypeMoney.Gold.ToString(), new List<int>((int[])response[6]) }
		};
		GameController.CurrentGameId = (GameCode)(int)response[1];
		GameController.CurrentRoomId = (RoomType)(int)response[2];
		GameController.TypeMoneyBet = (TypeMoney)(int)response[3];
		List<CBoard> boards = new List<CBoard>();
		foreach (object[] board in (object[])response[4])
		{
			boards.Add(new CBoard { Id = (long)board[0], Name = (string)board[1], MoneyRequire = (long)board[2], NumPlayer = (int)board[3],
				MaxPlayer = (int)board[4], BoardType = (TypeBoard)(int)board[5], BetMoneyType = GameController.TypeMoneyBet });
		}
		PanelBoardControl panel = GameController.Instance.PanelBoardControl;
		CGame game = GameController.ListGames.Find(g => g.Id == GameController.CurrentGameId);
		panel.SetGameCode(GameController.CurrentGameId, game != null ? game.Name : null);
		// The panel asks for its list again each time it opens, so an open list is only refreshed.
		if (GameController.CurrentScreen != ScreenCode.LIST_BOARD)
			GameController.Instance.setScreen(ScreenCode.LIST_BOARD);
		panel.ShowListBoard(boards);
	}

	/// <summary>
	/// Join reply, also to quick play and to a new board: 1 whether it succeeded, 2 the refusal's
	/// message; then 3 the game and 4 the players, each { id, display name }.
	/// </summary>
	static void onJoinBoard(OperationResponse response)
	{
		if (!Accepted(response))
			return;
		BaseBoardController board = new BaseBoardController { GameId = (GameCode)(int)response[3] };
		foreach (object[] player in (object[])response[4])
		{
			board.ListPlayers.Add(new CPlayer { Id = (int)player[0], DisplayName = (string)player[1] });
		}
		GameController.CurrentBoard = board;
		Debug.Log("Joined a board of " + board.GameId + " with " + board.ListPlayers.Count + " player(s)");
	}

	/// <summary>
	/// Mail notice: key 1 the number of unread mails. The mark's label is found only while the
	/// lobby is on screen, so the lobby shows the count when it opens (GameController.setScreen).
	/// </summary>
	static void onMailCount(OperationResponse response)
	{
		GameController.Instance.CountMail = (int)response[1];
		if (GameController.CurrentScreen != ScreenCode.LOBBY)
			return;
		// As setScreen does, the mark shows only unread mail.
		if (GameController.Instance.CountMail > 0)
			GameController.Instance.PanelGeneral.showMark(GameController.Instance.CountMail);
		else
			GameController.Instance.PanelGeneral.MarkNewMail.gameObject.SetActive(false);
	}
}
