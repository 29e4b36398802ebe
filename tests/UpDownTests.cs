/*
 * Checks the Up-Down ranking and its history rows. Requests go out as operation 101 for UP_DOWN
 * with a JSON body under key 1. Reply answers with a getRanking JSON for one money type whose rows
 * have balances of 1000, 2000 and so on, and Rows reads the ranking grid as rank, name and
 * balance.
 */
using System.Linq;
using SimpleJSON;
using UnityEngine;
using Xunit;

public class UpDownTests
{
	static JSONNode LastRequest()
	{
		var sent = GameScene.Server.Received.Last(r => r.Key == 101);
		Assert.Equal((int)GameCode.UP_DOWN, sent.Value[102]);
		return JSONNode.Parse((string)sent.Value[1]);
	}

	static void Reply(int moneyType, params string[] names)
	{
		string rows = string.Join(",", names.Select((n, i) => "{\"displayName\":\"" + n + "\",\"balance\":\"" + (1000 * (i + 1)) + "\"}"));
		Play.Answer(Play.MiniReply(GameCode.UP_DOWN, 1, 1, "{\"codeRun\":\"getRanking\",\"moneyType\":" + moneyType + ",\"data\":[" + rows + "]}"));
	}

	static string[] Rows()
	{
		return GameScene.Ranking.Grid.GetComponentsInChildren<RankingItem>().Select(r => r.lblRank.text + " " + r.lblName.text + " " + r.lblBalance.text).ToArray();
	}

	[Fact]
	public void TheRankingFetchesEachTabOncePerOpening()
	{
		Play.LogIn();
		UpDownRanking ranking = GameScene.Ranking;
		ranking.show(0);
		JSONNode request = LastRequest();
		Assert.Equal("getRanking", (string)request["codeRun"]);
		// Showing the panel fetches Zen, money type 2, first.
		Assert.Equal(2, request["moneyType"].AsInt);
		Reply(2, "bob", "carol");
		Assert.Equal(new[] { "1 bob " + AppUtils.FormatMoney(1000), "2 carol " + AppUtils.FormatMoney(2000) }, Rows());

		ranking.TabGoldClick();
		Assert.Equal(1, LastRequest()["moneyType"].AsInt);
		Reply(1, "dave");
		Assert.Equal(new[] { "1 dave " + AppUtils.FormatMoney(1000) }, Rows());

		int sent = GameScene.Server.Received.Count;
		ranking.TabZenClick();
		// Zen is cached from the first reply, so returning to its tab sends nothing and redraws
		// its two rows.
		Assert.Equal(sent, GameScene.Server.Received.Count);
		Assert.Equal(2, Rows().Length);

		Engine.PressKey(KeyCode.Escape);
		Engine.Frame();
		Assert.False(ranking.gameObject.activeSelf);
		ranking.show(0);
		// After Escape closes the panel, showing it again fetches once more.
		Assert.Equal(sent + 1, GameScene.Server.Received.Count);
	}

	[Fact]
	public void AReplyIsCachedButDrawnOnlyUnderItsOwnTab()
	{
		Play.LogIn();
		GameScene.Ranking.show(0);
		GameScene.Ranking.TabGoldClick();
		GameScene.Ranking.TabZenClick();
		Reply(1, "dave");
		// The Gold reply arrives while the Zen tab is shown, so it is stored but not drawn;
		// switching to Gold later draws it without a request.
		Assert.Empty(Rows());
		Reply(2, "bob", "carol");
		Assert.Equal(2, Rows().Length);
		int sent = GameScene.Server.Received.Count;
		GameScene.Ranking.TabGoldClick();
		Assert.Equal(sent, GameScene.Server.Received.Count);
		Assert.Equal(new[] { "1 dave " + AppUtils.FormatMoney(1000) }, Rows());
	}

	[Fact]
	public void AHistoryRowShowsItsCardAndStripe()
	{
		GameScene.Start();
		UpDownPopUpHistoryItem row = Engine.Create<UpDownPopUpHistoryItem>("Row");
		row.SetData(2, 77, "10:00", 1500, 12, 1, "lên", 3000);
		// Index 2 gets the nen-chat background and index 3 none; result 12 shows Q and 1 shows A,
		// and types 1, 5 and 2 show ro, tep and bich.
		Assert.Equal(new[] { "nen-chat", "77", "10:00", AppUtils.FormatMoney(1500, true, ""), "Q", "ro", "lên", AppUtils.FormatMoney(3000, true, "") },
			new[] { row.Bg.spriteName, row.SessionLb.text, row.TimeLb.text, row.BetValueLb.text, row.ResultNumber.text, row.ResultType.spriteName, row.NoteLb.text, row.WinValueLb.text });
		row.SetData(3, 78, "10:01", 0, 7, 5, "", 0);
		Assert.Equal(new[] { "", "7", "tep" }, new[] { row.Bg.spriteName, row.ResultNumber.text, row.ResultType.spriteName });
		row.SetData(4, 79, "10:02", 0, 1, 2, "", 0);
		Assert.Equal(new[] { "A", "bich" }, new[] { row.ResultNumber.text, row.ResultType.spriteName });
	}
}
