using System.Collections.Generic;
using ExitGames.Client.Photon;
using UnityEngine;

/// <summary>
/// What the tests do as the player and as the server: replies built as the game server sends
/// them, and a login through the login panel of the example's scene.
/// </summary>
public static class Play
{
	/// <summary>A reply to operation 200 with its tag under key 100 and the given key/value pairs.</summary>
	public static OperationResponse Reply(int tag, params object[] pairs)
	{
		OperationResponse response = new OperationResponse { OperationCode = 200, Parameters = new Dictionary<byte, object> { { 100, tag } } };
		for (int i = 0; i < pairs.Length; i += 2)
			response.Parameters[(byte)(int)pairs[i]] = pairs[i + 1];
		return response;
	}

	/// <summary>A mini game's reply: operation 101, the game under key 102, the sub-operation under 103.</summary>
	public static OperationResponse MiniReply(GameCode game, int subOperation, params object[] pairs)
	{
		OperationResponse response = Reply(0, pairs);
		response.OperationCode = 101;
		response.Parameters.Remove(100);
		response.Parameters[102] = (int)game;
		response.Parameters[103] = subOperation;
		return response;
	}

	/// <summary>The server sends the reply; the frames that deliver it run.</summary>
	public static void Answer(OperationResponse response)
	{
		GameScene.Server.Respond(response);
		Engine.Run(0.2f);
	}

	public static OperationResponse LoginReply(string name = "alice", long zen = 1000, long gold = 500, string phone = "0912345678")
	{
		object[] games = {
			new object[] { (int)GameCode.TIEN_LEN_MIEN_NAM, "Tiến lên", true, 2 },
			new object[] { (int)GameCode.BA_CAY, "Ba cây", true, 1 },
			new object[] { (int)GameCode.XOC_DIA, "Xóc đĩa", false, 3 }
		};
		return Reply(1, 1, true, 3, 7, 4, name, 5, "Alice " + name, 6, phone, 7, zen, 8, gold, 9, true, 10, "", 11, "2026-01-01", 12, 3, 13, games);
	}

	/// <summary>The example's scene, a normal login typed and sent, and the server's reply to it.</summary>
	public static void LogIn(string name = "alice", long zen = 1000, long gold = 500)
	{
		GameScene.Start();
		Engine.Run(0.1f);
		PanelLogin panel = GameController.Instance.PanelLogin;
		panel.inputUsername.value = name;
		panel.inputPassword.value = "secret";
		panel.onLoginClick();
		Engine.Run(0.3f);
		Answer(LoginReply(name, zen, gold));
	}
}
