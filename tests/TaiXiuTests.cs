/*
 * Exercises the Tài Xỉu board against scripted replies. Board builds a 400, 401 or 402 message for
 * round 7 whose values for each currency are scaled by that currency's number; Join logs in and
 * answers with it; the tests then read labels on TaiXiuManager and requests through Last. They
 * cover the lobby join, balance and timer display, currency switching, betting and its limits,
 * refunds and wins, round and player history, and closing.
 */
using System.Collections.Generic;
using System.Linq;
using ExitGames.Client.Photon;
using UnityEngine;
using Xunit;

public class TaiXiuTests
{
	/// <summary>
	/// A join (400) or update (401) of round 7 for the running currencies (Gold 1, Zen 2); each
	/// slot's values are scaled by its currency's number, so Zen's are twice Gold's.
	/// </summary>
	static OperationResponse Board(int sub, params int[] types)
	{
		int[] I(int v) => types.Select(t => v * t).ToArray();
		long[] L(long v) => types.Select(t => v * t).ToArray();
		// Key 4 lists the running currencies, and keys 5 to 15 hold one entry per currency in that
		// order; key 12's L(5000) gives Zen 10000 and Gold 5000, which become the balances.
		return Play.MiniReply(GameCode.TAI_XIU, sub, 1, 7L, 2, 1, 3, 30, 4, types, 5, I(3), 6, L(300), 7, I(2), 8, L(200),
			9, I(1), 10, I(2), 11, I(3), 12, L(5000), 13, L(50), 14, L(40), 15, L(10));
	}

	static TaiXiuManager Join(params int[] types)
	{
		Play.LogIn();
		Play.Answer(Board(400, types));
		return TaiXiuManager.Instance;
	}

	static string Toast => PopupToast.instance.lblContent.text;

	static string M(long v) => AppUtils.FormatMoney(v);

	static Dictionary<byte, object> Last => GameScene.Server.Received.Last().Value;

	[Fact]
	public void TheLobbyItemJoinsTaiXiuAndItsRepliesReachTheBoard()
	{
		Play.LogIn();
		GameItem[] items = GameController.Instance.PanelGeneral.Grid.GetComponentsInChildren<GameItem>();
		Assert.Contains(items, i => i.lblName.text == "Slot Machine");
		items.Single(i => i.lblName.text == "Tài Xỉu").OnClick();
		Engine.Run(0.1f);
		var join = GameScene.Server.Received.Last();
		Assert.Equal(101, join.Key);
		// The join goes out as operation 101 with 10 under key 102 and 100 under key 103.
		Assert.Equal(10, join.Value[102]);
		Assert.Equal(100, join.Value[103]);

		// The board is first moved away, so the test proves that the join reply puts it back at
		// the origin.
		TaiXiuBoardController.Instance.transform.localPosition = new Vector3(10000, 10000, 0);
		Play.Answer(Board(400, 2, 1));
		Assert.True(TaiXiuBoardController.Instance.gameObject.activeSelf);
		Assert.Equal(Vector3.zero, TaiXiuBoardController.Instance.transform.localPosition);
		Assert.Equal(Localization.Get("phien_") + "7", TaiXiuManager.Instance.txPhien.text);
		// After the join reply the client sends a follow-up with 449.
		Assert.Equal(new object[] { 10, 449 }, new[] { Last[102], Last[103] });
	}

	[Fact]
	public void TheBoardShowsTheRoundAndFollowsTheBalance()
	{
		TaiXiuManager tm = Join(2, 1);
		Assert.Equal("30", tm.txTime.text);
		Assert.Equal("Zen", tm.txTypeMoney.text);
		// With Zen listed first, every label shows Zen's doubled values: players 6 and 4, totals
		// 600 and 400, dice 2 4 6, own bets 80 and 20.
		Assert.Equal(new[] { "6", "4", M(600), M(400), "2 4 6", M(10000), M(80), M(20) },
			new[] { tm.txNumberPlayerTai, tm.txNumberPlayerXiu, tm.txTotalBetTai, tm.txTotalBetXiu, tm.txXucxac, tm.txMoneyInGame, tm.txValueBetTai, tm.txValueBetXiu }.Select(l => l.text));
		Assert.Equal(10000, Mine.Zen);
		Assert.Equal(5000, Mine.Gold);
		Engine.Run(2f);
		// The 30 s timer counts down in real time, so 2 s later it shows 28.
		Assert.Equal("28", tm.txTime.text);

		Mine.Zen = 123;
		// The balance label follows later changes.
		Assert.Equal(M(123), tm.txMoneyInGame.text);
	}

	[Fact]
	public void ChangeTypeMoneyWrapsOverTheRunningCurrencies()
	{
		TaiXiuManager tm = Join(2, 1);
		// Switching goes from Zen to Gold and wraps back to Zen over the two running currencies.
		TaiXiuBoardController.Instance.btChangeTypeMoney();
		Assert.Equal("Gold", tm.txTypeMoney.text);
		Assert.Equal(M(5000), tm.txMoneyInGame.text);
		TaiXiuBoardController.Instance.btChangeTypeMoney();
		Assert.Equal("Zen", tm.txTypeMoney.text);
	}

	[Fact]
	public void AGoldOnlyBoardUsesSlotZeroAndLeavesZenAlone()
	{
		TaiXiuManager tm = Join(1);
		// With Gold alone, slot 0 belongs to Gold, so Zen keeps its login value of 1000.
		Assert.Equal(1000, Mine.Zen);
		Assert.Equal(5000, Mine.Gold);
		Assert.Equal("Gold", tm.txTypeMoney.text);
		Assert.Equal(M(300), tm.txTotalBetTai.text);

		Play.Answer(Play.MiniReply(GameCode.TAI_XIU, 405, 1, new object[] { new object[0], new object[0] }));
		// A player-history reply with no rows leaves the tab group hidden, and switching stays on
		// Gold because it is the only currency running.
		Assert.False(tm.historyPlayerGrp.tabGrp.activeSelf);
		TaiXiuBoardController.Instance.btChangeTypeMoney();
		Assert.Equal("Gold", tm.txTypeMoney.text);
	}

	[Fact]
	public void TheBetButtonsSendABetAndItsRepliesShow()
	{
		TaiXiuManager tm = Join(2, 1);
		tm.inputBet.inputBet.value = "500";
		tm.btXiu.OnClick();
		// A bet sends 445 with the currency, the amount parsed from the input and the side under
		// keys 1 to 3.
		Assert.Equal(445, Last[103]);
		Assert.Equal(new object[] { TypeMoney.Zen, 500L, BetType.XIU }, new[] { Last[1], Last[2], Last[3] });

		Play.Answer(Board(402, 2, 1));
		Assert.Equal("Thành công", Toast);
		// A 403 refund for the shown currency sets the refund status, changes that side's bet to
		// key 2's 430 and floats +70 from key 1; a 404 win floats its amount.
		Play.Answer(Play.MiniReply(GameCode.TAI_XIU, 403, 1, 70L, 2, 430L, 3, (int)TypeMoney.Zen, 4, (int)BetType.XIU));
		Assert.Equal("HOÀN TIỀN", tm.txStatus.text);
		Assert.Equal(M(430), tm.txValueBetXiu.text);
		Assert.Equal("+" + M(70), tm.txPlusMoney.text);
		Play.Answer(Play.MiniReply(GameCode.TAI_XIU, 404, 1, 900L, 2, (int)TypeMoney.Zen));
		Assert.Equal("+" + M(900), tm.txPlusMoney.text);
	}

	[Theory]
	[InlineData(TypeMoney.Zen, BetType.TAI, 100, "zen_overflow")]
	[InlineData(TypeMoney.Zen, BetType.XIU, 100, "zen_overflow")]
	[InlineData(TypeMoney.Gold, BetType.TAI, 1, "gold_overflow")]
	[InlineData(TypeMoney.Gold, BetType.XIU, 1, "gold_overflow")]
	public void ABetOutsideMinimumAndBalanceIsRefused(TypeMoney money, BetType side, long min, string overflow)
	{
		Join(2, 1);
		int sent = GameScene.Server.Received.Count;
		long balance = money == TypeMoney.Zen ? Mine.Zen : Mine.Gold;
		// One below the minimum (Zen 100, Gold 1) and one above the balance are both refused with
		// toasts and send nothing, while exactly the balance is sent.
		TaiXiuBoardController.Instance.betTaiXiuRequest(money, min - 1, side);
		Assert.Equal(Localization.Get("small_than_bet_min") + " " + min, Toast);
		TaiXiuBoardController.Instance.betTaiXiuRequest(money, balance + 1, side);
		Assert.Equal(Localization.Get(overflow), Toast);
		Assert.Equal(sent, GameScene.Server.Received.Count);

		TaiXiuBoardController.Instance.betTaiXiuRequest(money, balance, side);
		Assert.Equal(445, Last[103]);
	}

	[Fact]
	public void ARefundForTheCurrencyNotShownChangesNothing()
	{
		TaiXiuManager tm = Join(2, 1);
		Play.Answer(Play.MiniReply(GameCode.TAI_XIU, 403, 1, 70L, 2, 430L, 3, (int)TypeMoney.Gold, 4, (int)BetType.TAI));
		// A Gold refund while Zen is shown leaves the Tài bet at 80 and keeps the plus label
		// hidden.
		Assert.Equal(M(80), tm.txValueBetTai.text);
		Assert.False(tm.txPlusMoney.gameObject.activeSelf);
	}

	/// <summary>
	/// A round holds the id, three dice, a time and totals, then the Tài and Xỉu bettor rows.
	/// </summary>
	static object[] Round(long id, int d1, int d2, int d3) => new object[] { id, d1, d2, d3, "10:00", 300L, 20L, 200L, 0L,
		new object[] { new object[] { "09:59", "bob", 300L, 20L } }, new object[] { new object[] { "09:58", "eve", 200L, 0L } } };

	[Fact]
	public void TheRoundHistoryFillsTheStripAndOpensARoundsDetail()
	{
		TaiXiuManager tm = Join(2, 1);
		object[] zen = { Round(5, 1, 2, 3), Round(6, 6, 5, 4) };
		Play.Answer(Play.MiniReply(GameCode.TAI_XIU, 406, 1, new object[] { zen, new object[0] }));
		var strip = PhiensManager.Instance.listResultPhien;
		Assert.Equal(new long[] { 5, 6 }, strip.Select(i => i.idPhien));
		// Round 5 (dice summing to 6) gets a white button and round 6 (dice summing to 15) a black
		// one.
		Assert.Equal(Color.white, strip[0].GetComponent<UIButton>().defaultColor);
		Assert.Equal(Color.black, strip[1].GetComponent<UIButton>().defaultColor);

		strip[1].OnClick();
		ChiTietPhien detail = tm.chiTietPhien;
		Assert.True(detail.gameObject.activeSelf);
		Assert.Equal(Localization.Get("phien_") + "6", detail.lblPhien.text);
		Assert.Equal("bt6", detail.infoPhien.GetComponent<UISprite>().spriteName);
		// The Tài label shows the round's total and win as 300 / 20.
		Assert.Equal(M(300) + " / " + M(20), detail.lblTai.text);
		Assert.Equal("bob", detail.gridTai.GetComponentInChildren<ItemChiTietPhien>().userName.text);
		Assert.Equal(M(200), detail.gridXiu.GetComponentInChildren<ItemChiTietPhien>().datTien.text);

		// Out of range or negative: nothing opens.
		detail.Show(false);
		// Index 2 is past the two rounds and id 99 matches none, so the detail stays closed.
		TaiXiuBoardController.Instance.ShowPhienHistoryByIndex(TypeMoney.Zen, 2);
		Assert.False(detail.gameObject.activeSelf);
		TaiXiuBoardController.Instance.ShowPhienHistoryByPhienId(TypeMoney.Zen, 99);
		Assert.False(detail.gameObject.activeSelf);
	}

	[Fact]
	public void ThePlayerHistoryIsAskedOnceUntilTheNextBet()
	{
		TaiXiuManager tm = Join(2, 1);
		TaiXiuBoardController.Instance.GetPlayerHistory();
		Assert.Equal(448, Last[103]);
		object[] zen = { new object[] { 7L, "10:00", (int)BetType.TAI, 100L, 200L } };
		Play.Answer(Play.MiniReply(GameCode.TAI_XIU, 405, 1, new object[] { zen, new object[0] }));
		HistoryPlayerTX history = tm.historyPlayerGrp;
		Assert.True(history.gameObject.activeSelf && history.tabGrp.activeSelf);
		Assert.False(history.TabZen.isEnabled);
		itemHistoryPlayer row = history.listItemHistory.Single();
		// A row reads the round number, then the side with its bet, then the result amount.
		Assert.Equal(new[] { "#7", "Tài " + M(100), M(200) }, new[] { row.lblPhien.text, row.lblBet.text, row.lblResult.text });

		int sent = GameScene.Server.Received.Count;
		TaiXiuBoardController.Instance.GetPlayerHistory();
		// A second request before any bet sends nothing; a 402 bet confirmation clears that block,
		// so the next call sends 448 again.
		Assert.Equal(sent, GameScene.Server.Received.Count);
		Play.Answer(Board(402, 2, 1));
		TaiXiuBoardController.Instance.GetPlayerHistory();
		Assert.Equal(448, Last[103]);
	}

	[Fact]
	public void CloseSendsItClearsAndHidesTheBoard()
	{
		TaiXiuManager tm = Join(2, 1);
		TaiXiuBoardController.Instance.btCloseTaiXiu();
		Assert.Equal(446, Last[103]);
		// Closing sends 446, empties the round label, resets the input to 0 and hides the board.
		Assert.Equal("", tm.txPhien.text);
		Assert.Equal("0", tm.inputBet.inputBet.value);
		Assert.False(TaiXiuBoardController.Instance.gameObject.activeSelf);
	}
}
