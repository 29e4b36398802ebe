/*
 * Runs the login flows against the recorded server: typed, quick, Facebook and register logins,
 * the replay of a saved login at start, and reconnection with the confirm popups that end it. Each
 * test starts or reloads the scene, lets Engine.Run advance time so the connection and the queued
 * request go out, then answers with a scripted reply. PlayerPrefs, Mine and static flags such as
 * IsLogout and isLoggedByAnother carry state across scene reloads.
 */
using System.Collections.Generic;
using System.Linq;
using Facebook.Unity;
using UnityEngine;
using Xunit;

public class LoginTests
{
	static PanelLogin Panel
	{
		get { return GameController.Instance.PanelLogin; }
	}

	static Dictionary<byte, object> LastSent()
	{
		return GameScene.Server.Received.Last().Value;
	}

	static string Toast()
	{
		return PopupToast.instance != null && PopupToast.instance.gameObject.activeSelf ? PopupToast.instance.lblContent.text : null;
	}

	[Fact]
	public void EnterSendsTheTypedLoginAndItsReplyOpensTheLobby()
	{
		GameScene.Start();
		// The short run lets the scene finish starting before the fields are filled.
		Engine.Run(0.1f);
		Panel.inputUsername.value = " alice ";
		Panel.inputPassword.value = "secret";
		Panel.CheckBoxSavePassword.value = true;
		Engine.PressKey(KeyCode.Return);
		Engine.Run(0.3f);

		Assert.True(PopupLoading.instance.gameObject.activeSelf);
		var login = LastSent();
		// Login is operation 1, with the type at key 1, the trimmed name at key 2 and the password
		// at key 5. Version, platform, device id, device model and CP_ID follow at keys 6 to 10.
		Assert.Equal(new object[] { 1, (int)LoginType.NORMAL, "alice", "", "secret", "1.0", "ANDROID", SystemInfo.deviceUniqueIdentifier, SystemInfo.deviceModel, ApplicationConfig.CP_ID },
			new object[] { login[100], login[1], login[2], login[3], login[5], login[6], login[7], login[8], login[9], login[10] });

		Play.Answer(Play.LoginReply("alice", 1000, 500, ""));
		Assert.True(GameController.IsLogin);
		Assert.Equal(ScreenCode.LOBBY, GameController.CurrentScreen);
		Assert.False(PopupLoading.instance.gameObject.activeSelf);
		Assert.Equal(new object[] { 7, "alice", 1000L, 500L, 3 }, new object[] { Mine.Id, Mine.Name, Mine.Zen, Mine.Gold, Mine.Level });
		Assert.Equal("Alice alice", GameController.Instance.PanelTop.lblUsername.text);
		Assert.True(GameController.Instance.NotifyUpdatePhone.gameObject.activeSelf);
		Assert.Equal(3, GameController.ListGames.Count);
		// With the save box ticked, the login type, name and password are all stored.
		Assert.Equal(new[] { "NORMAL", "alice", "secret" }, new[] { "LastLogin", "Username", "Password" }.Select(k => PlayerPrefs.GetString(k)));
	}

	[Fact]
	public void AnUntickedLoginForgetsTheAccountSavedBefore()
	{
		GameScene.Start(() => { PlayerPrefs.SetString("Username", "user1"); PlayerPrefs.SetString("Password", "pw1"); });
		Engine.Run(0.1f);
		Panel.inputUsername.value = "user2";
		Panel.inputPassword.value = "pw2";
		Panel.onLoginClick();
		Engine.Run(0.3f);
		Play.Answer(Play.LoginReply("user2"));
		// An unticked save removes the password stored earlier.
		Assert.False(PlayerPrefs.HasKey("Password"));

		// The next start replays the last login without user1's name or password.
		UnityEngine.SceneManagement.SceneManager.LoadScene("Main");
		Engine.Run(0.5f);
		Assert.DoesNotContain(GameScene.Server.Received, op => op.Value.ContainsValue("user1") || op.Value.ContainsValue("pw1"));
	}

	[Fact]
	public void ARefusedLoginShowsItsMessageAndStaysOnTheLoginScreen()
	{
		GameScene.Start();
		Engine.Run(0.1f);
		Panel.onLoginClick();
		Engine.Run(0.3f);
		Play.Answer(Play.Reply(1, 1, false, 2, "Sai mật khẩu"));

		Assert.Equal("Sai mật khẩu", Toast());
		Assert.False(PopupLoading.instance.gameObject.activeSelf);
		Assert.Equal(ScreenCode.LOGIN, GameController.CurrentScreen);
		// A refused login stores no LastLogin, so the next start has nothing to replay.
		Assert.False(PlayerPrefs.HasKey("LastLogin"));
	}

	[Fact]
	public void QuickLoginSendsOnlyTheDeviceAndSavesNoPassword()
	{
		GameScene.Start();
		Engine.Run(0.1f);
		Panel.btnQuickLogin.OnClick();
		Engine.Run(0.3f);

		Assert.Equal((int)LoginType.QUICK, LastSent()[1]);
		// A quick login sends an empty name, and its reply stores only the QUICK type.
		Assert.Equal("", LastSent()[2]);
		Play.Answer(Play.LoginReply("guest1"));
		Assert.Equal(ScreenCode.LOBBY, GameController.CurrentScreen);
		Assert.Equal("QUICK", PlayerPrefs.GetString("LastLogin"));
		Assert.False(PlayerPrefs.HasKey("Username"));
	}

	[Fact]
	public void FacebookLoginSendsTheTokenOrToastsWithNoAccount()
	{
		GameScene.Start();
		Engine.Run(0.1f);
		Panel.onLoginFacebookClick();
		Engine.Run(0.3f);
		Assert.Equal("Đăng nhập facebook thất bại", Toast());
		Assert.False(PopupLoading.instance.gameObject.activeSelf);
		// With no Facebook account signed in, the click toasts and no request goes out.
		Assert.Empty(GameScene.Server.Received);

		FB.SignIn("fb-42", "token-42");
		Panel.onLoginFacebookClick();
		Engine.Run(0.1f);
		var login = LastSent();
		Assert.Equal((int)LoginType.FACEBOOK, login[1]);
		// Key 2 holds a JSON text with the user id and token, and key 4 holds the Facebook app id.
		Assert.Contains("\"UserId\":\"fb-42\"", (string)login[2]);
		Assert.Contains("\"TokenString\":\"token-42\"", (string)login[2]);
		Assert.Equal(FB.AppId, login[4]);
		Play.Answer(Play.LoginReply("bob"));
		Assert.Equal("FACEBOOK", PlayerPrefs.GetString("LastLogin"));
	}

	[Fact]
	public void TheStartReplaysTheSavedLoginUnlessLoggedOutOrNothingSaved()
	{
		GameScene.Start(() => PlayerPrefs.SetString("LastLogin", "QUICK"));
		Engine.Run(0.5f);
		Assert.Equal((int)LoginType.QUICK, LastSent()[1]);

		GameScene.Start(() => { PlayerPrefs.SetString("LastLogin", "FACEBOOK"); FB.SignIn("fb-42", "token-42"); });
		Engine.Run(0.5f);
		Assert.Equal((int)LoginType.FACEBOOK, LastSent()[1]);

		GameScene.Start(() => { PlayerPrefs.SetString("LastLogin", "NORMAL"); GameController.IsLogout = true; });
		Engine.Run(0.5f);
		// IsLogout stops the replay before any connection is opened.
		Assert.Empty(GameScene.Server.Received);
		Assert.False(PhotonNetwork.connected);

		// Logged out after a quick login: a typed name alone goes with no password.
		GameScene.Start(() => { PlayerPrefs.SetString("LastLogin", "QUICK"); GameController.IsLogout = true; });
		Engine.Run(0.1f);
		Panel.inputUsername.value = "bob";
		Panel.onLoginClick();
		Engine.Run(0.3f);
		Assert.Equal(new object[] { "bob", "" }, new[] { LastSent()[2], LastSent()[5] });

		GameScene.Start();
		Engine.Run(0.5f);
		// With no LastLogin stored, the start sends nothing.
		Assert.Empty(GameScene.Server.Received);
	}

	[Fact]
	public void ALostConnectionReconnectsAndLogsInAgain()
	{
		Play.LogIn("alice");
		GameScene.Server.Drop();
		Engine.Run(0.1f);
		Assert.True(PopupLoading.instance.gameObject.activeSelf);
		Assert.Equal("Kết nối mạng yếu, đang tải lại", Toast());

		Engine.Run(2.5f);
		Assert.Equal(1, NetworkController.Instance.CountReconnect);
		// After 2.5 seconds one reconnect has been tried, and the second recorded request is a
		// login with the saved name and password.
		Assert.Equal(2, GameScene.Server.Received.Count);
		Assert.Equal(new object[] { "alice", "secret" }, new[] { LastSent()[2], LastSent()[5] });

		// Logged in again, so the next outage gets all its tries.
		Play.Answer(Play.LoginReply("alice"));
		Assert.Equal(0, NetworkController.Instance.CountReconnect);
	}

	[Fact]
	public void AfterTheLastReconnectOkReloadsAndCancelQuits()
	{
		Play.LogIn("alice");
		GameController first = GameController.Instance;
		GameScene.Server.Stop();
		Engine.Run(15f);
		// Fifteen seconds without a server use up every try. The counter stops at MAX_RECONNECT,
		// and the confirm popup shows TXT_DISCONNECT.
		Assert.Equal(NetworkController.Instance.MAX_RECONNECT, NetworkController.Instance.CountReconnect);
		Assert.Equal(Config.GetText("TXT_DISCONNECT"), PopupConfirm.instance.lblContent.text);

		PopupConfirm.instance.onOkClick();
		Engine.Run(0.1f);
		// OK reloads the scene, so a new GameController instance starts on the login screen.
		Assert.NotSame(first, GameController.Instance);
		Assert.Equal(ScreenCode.LOGIN, GameController.CurrentScreen);

		// The reloaded scene replays the saved login, fails to connect and counts again.
		Engine.Run(15f);
		PopupConfirm.instance.onCancelClick();
		Assert.True(Engine.QuitRequested);
	}

	[Fact]
	public void LoggedInElsewhereTellsThePlayerAndReloadsWithoutReconnecting()
	{
		Play.LogIn("alice");
		GameController first = GameController.Instance;
		Play.Answer(Play.Reply(3));
		Assert.True(NetworkController.isLoggedByAnother);
		GameScene.Server.Drop();
		Engine.Run(3f);

		// After reply 3 set isLoggedByAnother, the drop triggers no reconnect, so only the first
		// login request is recorded.
		Assert.Single(GameScene.Server.Received);
		Assert.Equal("Tài khoản của bạn hiện đang được đăng nhập trên thiết bị khác", PopupConfirm.instance.lblContent.text);
		PopupConfirm.instance.onOkClick();
		Engine.Run(0.1f);
		// OK clears the flag and the user info, leaving Mine.Id at -1, and then reloads the scene.
		Assert.False(NetworkController.isLoggedByAnother);
		Assert.Equal(-1, Mine.Id);
		Assert.NotSame(first, GameController.Instance);
	}

	[Fact]
	public void RegisterSendsTheNewAccountAndItsReplyLogsIn()
	{
		GameScene.Start();
		Engine.Run(0.1f);
		Panel.onRegisterClick();
		PanelRegister register = GameController.Instance.PanelRegister;
		Assert.True(register.gameObject.activeSelf);
		Assert.False(Panel.gameObject.activeSelf);
		register.inputUsername.value = "bob123";
		register.inputPassword.value = "pass99";
		register.btnRegister.OnClick();
		Engine.Run(0.3f);

		var sent = LastSent();
		// Registering sends operation 2 with the name at key 1 and the password at key 2.
		Assert.Equal(new object[] { 2, "bob123", "pass99" }, new[] { sent[100], sent[1], sent[2] });
		var reply = Play.LoginReply("bob123");
		// A login reply marked as operation 2 under key 100 serves as the register reply. It logs
		// in, closes the register panel and stores NORMAL as the last login.
		reply.Parameters[100] = 2;
		Play.Answer(reply);
		Assert.Equal(ScreenCode.LOBBY, GameController.CurrentScreen);
		Assert.False(register.gameObject.activeSelf);
		Assert.Equal("bob123", Mine.Name);
		Assert.Equal("NORMAL", PlayerPrefs.GetString("LastLogin"));
	}

	[Fact]
	public void RegisterRefusesAnInvalidUserName()
	{
		GameScene.Start();
		Engine.Run(0.1f);
		Panel.onRegisterClick();
		PanelRegister register = GameController.Instance.PanelRegister;
		register.inputUsername.value = "ab";
		register.inputPassword.value = "pass99";
		register.btnRegister.OnClick();
		Engine.Run(0.3f);

		// A two-letter name fails the length rule, so the toast appears before any connection is
		// opened.
		Assert.Equal(Config.GetText("USERNAME_DO_DAI"), Toast());
		Assert.False(PhotonNetwork.connected);
		Assert.Empty(GameScene.Server.Received);
	}

	[Fact]
	public void ForgotPasswordAndTheHotline()
	{
		GameScene.Start();
		Engine.Run(0.1f);
		Panel.onForgotPass();
		Assert.Equal("Vui lòng gọi tổng đài chăm sóc khách hàng để được hỗ trợ", PopupConfirm.instance.lblContent.text);
		Assert.False(PopupConfirm.instance.btnCancel.activeSelf);

		Assert.Equal("1900 6868", Panel.lblHotline.text);
		Panel.onHotlineClick();
		// The hotline click opens the label's number as a tel: URL, and IsHidePhoneNumber empties
		// the label on the next show.
		Assert.Equal("tel://1900 6868", Engine.OpenedUrls.Last());
		GameController.Instance.IsHidePhoneNumber = true;
		Panel.show();
		Assert.Equal("", Panel.lblHotline.text);
	}
}
