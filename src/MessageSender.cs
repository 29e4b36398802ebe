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

	public static void MBoardListRequest(GameCode gameId, RoomType roomType, TypeMoney typeMoney, string boardName, int minBet = -1)
	{
		throw new System.NotImplementedException("Lobby, board list and boards");
	}

	public static void MJoinBoard(long boardId, string password)
	{
		throw new System.NotImplementedException("Lobby, board list and boards");
	}

	public static void MQuickPlay()
	{
		throw new System.NotImplementedException("Lobby, board list and boards");
	}

	public static void MUpdateAlowInvitePlay(bool alow)
	{
		throw new System.NotImplementedException("Player, effects, notifications and formatting");
	}

	public static void MNotificationRegister(PlatformCode platform, string regId)
	{
		throw new System.NotImplementedException("Player, effects, notifications and formatting");
	}
}
