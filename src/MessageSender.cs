using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Client to server requests. Each goes out through NetworkController.sendMessage with its tag;
/// the server's reply carries the same tag under key 100 (see MessageParser).
/// </summary>
public class MessageSender
{
	public static void MLogin(LoginType loginType, string userName, string fullName, string facebookId, string password,
		string version, string deviceOs, string deviceId, string deviceModel, string cpId)
	{
		NetworkController.sendMessage(1, new Dictionary<byte, object>() {
			{ 1, (int)loginType },
			{ 2, userName },
			{ 3, fullName },
			{ 4, facebookId },
			{ 5, password },
			{ 6, version },
			{ 7, deviceOs },
			{ 8, deviceId },
			{ 9, deviceModel },
			{ 10, cpId }
		});
	}

	/// <summary>
	/// Register: 1 user name, 2 password, 3 version, 4 device OS, 5 device id, 6 device model, 7 CP id.
	/// </summary>
	public static void MRegister(string userName, string password)
	{
		NetworkController.sendMessage(2, new Dictionary<byte, object>() {
			{ 1, userName },
			{ 2, password },
			{ 3, GameController.Instance.Version },
			{ 4, GameController.getDeviceOs() },
			{ 5, SystemInfo.deviceUniqueIdentifier },
			{ 6, SystemInfo.deviceModel },
			{ 7, ApplicationConfig.CP_ID }
		});
	}

	/// <summary>
	/// Board list (tag 10): 1 game, 2 room type, 3 currency, 4 board name ("" for any), 5 least bet
	/// (-1 for any). Answered by the board list (MessageParser.onBoardList).
	/// </summary>
	public static void MBoardListRequest(GameCode gameId, RoomType roomType, TypeMoney typeMoney, string boardName, int minBet = -1)
	{
		NetworkController.sendMessage(10, new Dictionary<byte, object>() {
			{ 1, (int)gameId },
			{ 2, (int)roomType },
			{ 3, (int)typeMoney },
			{ 4, boardName },
			{ 5, minBet }
		});
	}

	/// <summary>
	/// Join a board (tag 11): 1 board id, 2 its password. Answered by MessageParser.onJoinBoard.
	/// </summary>
	public static void MJoinBoard(long boardId, string password)
	{
		NetworkController.sendMessage(11, new Dictionary<byte, object>() {
			{ 1, boardId },
			{ 2, password }
		});
	}

	/// <summary>
	/// Quick play (tag 12): any board of the current game, room and currency (keys 1, 2, 3); the
	/// server answers as to a join (tag 11).
	/// </summary>
	public static void MQuickPlay()
	{
		NetworkController.sendMessage(12, CurrentBoardList());
	}

	/// <summary>
	/// Create a board (tag 13) in the current game, room and currency (keys 1, 2, 3) with the bet
	/// under key 4; the server answers as to a join (tag 11).
	/// </summary>
	public static void MCreateBoard(long bet)
	{
		Dictionary<byte, object> data = CurrentBoardList();
		data[4] = bet;
		NetworkController.sendMessage(13, data);
	}

	static Dictionary<byte, object> CurrentBoardList()
	{
		return new Dictionary<byte, object>() {
			{ 1, (int)GameController.CurrentGameId },
			{ 2, (int)GameController.CurrentRoomId },
			{ 3, (int)GameController.TypeMoneyBet }
		};
	}

	/// <summary>Key 1: whether other players may invite this one.</summary>
	public static void MUpdateAlowInvitePlay(bool alow)
	{
		NetworkController.sendMessage(20, new Dictionary<byte, object>() { { 1, alow } });
	}

	/// <summary>Key 1: the platform, key 2: the device's push registration id.</summary>
	public static void MNotificationRegister(PlatformCode platform, string regId)
	{
		NetworkController.sendMessage(21, new Dictionary<byte, object>() { { 1, (int)platform }, { 2, regId } });
	}
}
