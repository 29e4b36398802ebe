/*
 * Checks what the login reply and later server notices write into Mine and the top panel, the
 * money and coin widgets built from that state, and the notification helpers. Widgets are made
 * with Engine.Create so their setup runs with the options given.
 */
using System.Linq;
using Area730.Notifications;
using UnityEngine;
using Xunit;

public class PlayerTests
{
	static PanelTop Top { get { return GameController.Instance.PanelTop; } }

	static System.Collections.Generic.Dictionary<byte, object> Sent(int tag)
	{
		// This matches any request by the tag under key 100, so every recorded request must carry
		// that key or the indexer throws.
		return GameScene.Server.Received.Last(r => (int)r.Value[100] == tag).Value;
	}

	[Fact]
	public void TheLoginReplyFillsMineAndRegistersTheDevice()
	{
		Play.LogIn("alice", 1000, 500);

		Assert.Equal("Alice alice", Top.lblUsername.text);
		Assert.False(GameController.Instance.NotifyUpdatePhone.gameObject.activeSelf);
		// The phone number is masked except for its last two digits. The update notice stays
		// hidden while a number is set and shows once it is empty.
		Assert.Equal("********78", GameController.Instance.NotifyUpdatePhone.phoneNumberText.text);
		object[] call = AndroidJavaObject.Calls.Last(), args = (object[])call[2];
		Assert.Equal(new[] { "RegisterDevice", "NotificationManager", "RegisterAndroidDevice" }, new[] { call[1], args[1], args[2] });
		Engine.Broadcast("RegisterAndroidDevice", "device-1");
		// Once the device id arrives, tag 21 sends the platform and that id.
		Assert.Equal((int)PlatformCode.ANDROID, Sent(21)[1]);
		Assert.Equal("device-1", Sent(21)[2]);
		Mine.PhoneNumber = "";
		GameController.Instance.OnUpdatePhoneNumber();
		Assert.True(GameController.Instance.NotifyUpdatePhone.gameObject.activeSelf);
	}

	[Theory]
	[InlineData(7, "2,000 ", "3,000 ", 1)]
	[InlineData(8, "7,350,000 ", "42,800 ", 0)]
	public void TheBalanceNoticeOnlyCountsForMe(int userId, string zen, string gold, int events)
	{
		// The login writes the balances; another user's notice leaves them.
		Play.LogIn("alice", 7350000, 42800);
		int fired = 0;
		Mine.OnZenChange += () => fired++;
		// Reply 22 carries a user id at key 1 and the Zen and Gold balances at keys 2 and 3. Only
		// the logged-in id, 7, changes the labels and fires OnZenChange once. The static handler
		// is cleared right after.
		Play.Answer(Play.Reply(22, 1, userId, 2, 2000L, 3, 3000L));
		Mine.OnZenChange = null;

		Assert.Equal(zen, Top.lblBalanceZen.text);
		Assert.Equal(gold, Top.lblBalanceCoin.text);
		Assert.Equal(events, fired);
	}

	[Fact]
	public void RenameBalanceInviteAndClearUpdateTheTopPanel()
	{
		Play.LogIn();
		Play.Answer(Play.Reply(23, 1, "Bob with a very long name"));
		// Reply 23 renames the user, and the name is cut to 13 characters plus "..".
		Assert.Equal("Bob with a ve..", Top.lblUsername.text);

		Mine.setBalance(4000, TypeMoney.Zen);
		Mine.setBalance(600, TypeMoney.Gold);
		Assert.Equal("4,000 ", Top.lblBalanceZen.text);
		Assert.Equal("600 ", Top.lblBalanceCoin.text);

		Mine.setAlowInvitePlay(false);
		// Turning invites off sends tag 20 with false at key 1.
		Assert.Equal(false, Sent(20)[1]);

		int fired = 0;
		Mine.OnGoldChange += () => fired++;
		// Clearing the user info fires OnGoldChange once and resets the panel to the guest name
		// and a balance of 0.
		Mine.clearUserInfor();
		Mine.OnGoldChange = null;
		Assert.Equal(1, fired);
		Assert.Equal("Khách", Top.lblUsername.text);
		Assert.Equal("0", Top.lblBalanceZen.text);
	}

	[Theory]
	[InlineData(false, TypeMoney.Zen, "500 ")]
	[InlineData(true, TypeMoney.Zen, "1,000 ")]
	[InlineData(true, TypeMoney.None, "500 ")]
	public void MoneyTextNumberFollowsItsCurrency(bool inBoard, TypeMoney bet, string shown)
	{
		Play.LogIn("alice", 1000, 500);
		// The bet currency is read only while the widget is created. An in-board widget therefore
		// keeps following Zen after the reset, while one outside a board, or with no currency set,
		// shows Gold.
		GameController.TypeMoneyBet = bet;
		MoneyTextNumber number = Engine.Create<MoneyTextNumber>("Money", null, m => m.InBoard = inBoard);
		GameController.TypeMoneyBet = TypeMoney.None;
		Assert.Equal(shown, number.myNumber.text);

		Mine.setBalance(2, TypeMoney.Zen);
		Assert.Equal(shown == "500 " ? shown : "2 ", number.myNumber.text);
	}

	[Theory]
	[InlineData(true, "5 gold, Gold, GOLD", "5 Xu, Xu, XU", "_0004_xu")]
	[InlineData(false, "5 zen, Zen, ZEN", "5 Gem, Gem, GEM", "_0003_gem")]
	public void CoinLabelsAndSpritesRenameTheCurrencies(bool gold, string text, string shown, string sprite)
	{
		GameScene.Start();
		CoinLabel label = Engine.Create<CoinLabel>("Label", null, c => { c.IsGold = gold; c.gameObject.AddComponent<UILabel>().text = text; });
		CointSprite icon = Engine.Create<CointSprite>("Icon", null, c => { c.IsGold = gold; c.gameObject.AddComponent<UISprite>().spriteName = "coin"; });

		// Gold labels and sprites are renamed to Xu and Zen ones to Gem, in every letter case.
		Assert.Equal(shown, label.GetComponent<UILabel>().text);
		Assert.Equal(sprite, icon.GetComponent<UISprite>().spriteName);
	}

	[Fact]
	public void PushedNotificationsWaitUntilTheGameResumes()
	{
		GameScene.Start();
		PushNotificationManager.Instance.Push("Gift", "a", 60);
		PushNotificationManager.Instance.Push("Gift", "b", 1);
		Notification last = AndroidNotifications.Scheduled[1];
		// The 1-second delay is stored as 1000 ms, and the second push gets id 1.
		Assert.Equal(new object[] { 1, "b", 1000L, 3, true }, new object[] { last.Id, last.Body, last.Delay, last.Defaults, last.AutoCancel });
		Engine.Broadcast("OnApplicationPause", false);
		// Resuming the game cancels both scheduled notifications and clears the list.
		Assert.Empty(AndroidNotifications.Scheduled);
		Assert.Equal(2, AndroidNotifications.Cancelled.Count);
	}

	[Fact]
	public void ANoticeScrollsAcrossForItsTime()
	{
		GameScene.Start();
		NotificationContent content = Engine.Create<NotificationContent>("Notice", null, n => n.gameObject.AddComponent<UILabel>().width = 680);
		NotiMsg notice = new NotiMsg { Message = "Jackpot!", DisplayDuration = 10 };
		content.StartMove(notice);
		Engine.Run(1f);
		Assert.Equal("Jackpot!", content.GetComponent<UILabel>().text);
		// One second into a 10-second notice the label sits near x 460. Once the time is up it
		// stops at exactly 660.
		Assert.InRange(content.transform.localPosition.x, 455f, 465f);
		Assert.InRange(notice.ElapsedTime, 0.95f, 1.05f);
		Engine.Run(9.1f);
		Assert.False(content.isMoving);
		Assert.Equal(660f, content.transform.localPosition.x);
	}
}
