/*
 * Starts the game scene and checks where it lands. With no saved login it shows the login panel
 * and sends nothing; with a saved normal login it joins the lobby room and sends one login request
 * carrying the saved name and password.
 */
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class StartTests
{
	[Fact]
	public void TheSceneReachesTheLoginScreen()
	{
		GameScene.Start();
		Engine.Run(1f);

		Assert.Equal(30, Application.targetFrameRate);
		Assert.NotEmpty(Config.chatTexts);
		Assert.NotNull(ResourceControllers.prefabBoardItem);
		Assert.Equal(ScreenCode.LOGIN, GameController.CurrentScreen);
		Assert.True(GameController.Instance.PanelLogin.gameObject.activeSelf);
		Assert.Equal(GameController.Instance.Hotline, GameController.Instance.PanelLogin.lblHotline.text);
		Assert.Empty(GameScene.Server.Received);
	}

	[Fact]
	public void ASavedNormalLoginReachesTheServer()
	{
		GameScene.Start(() =>
		{
			PlayerPrefs.SetString("LastLogin", "NORMAL");
			PlayerPrefs.SetString("Username", "alice");
			PlayerPrefs.SetString("Password", "secret");
		});
		Engine.Run(1f);

		Assert.Equal("lobby", PhotonNetwork.room.name);
		var login = GameScene.Server.Received.Single();
		Assert.Equal(200, login.Key);
		Assert.Equal(1, login.Value[100]);
		Assert.Equal("alice", login.Value[2]);
		Assert.Equal("secret", login.Value[5]);
	}
}
