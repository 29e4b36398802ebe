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
				onLogin(operationResponse);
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
	/// Login reply: key 1 tells whether it succeeded, key 2 the refusal's message; then the player
	/// (3 id, 4 user name, 5 display name, 6 phone, 7 Zen, 8 Gold, 9 invite flag, 10 status text,
	/// 11 register time, 12 level) and 13 the games, each { id, name, active, sort }.
	/// </summary>
	static void onLogin(OperationResponse response)
	{
		PopupLoading.Hide();
		if (!(bool)response[1])
		{
			PopupToast.Show((string)response[2]);
			return;
		}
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
		GameController.ListGames = new List<CGame>();
		foreach (object[] game in (object[])response[13])
		{
			GameController.ListGames.Add(new CGame { Id = (GameCode)(int)game[0], Name = (string)game[1], Active = (bool)game[2], Sort = (int)game[3] });
		}
		GameController.Instance.setScreen(ScreenCode.LOBBY);
	}
}
