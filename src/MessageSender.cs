using System.Collections.Generic;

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
