/*
 * Plays the slot machine end to end against the scripted server. Join logs in, clicks the lobby
 * item and answers with a join reply; RollReply builds a roll result with fixed reels and winning
 * lines; Spin answers it and steps frames until the reels stop. Sent reads the last request, and
 * Rolls counts roll requests, which lets a test prove that a refused action sent nothing. The
 * tests cover the board built from the join, lane and bet wrapping, locks while spinning or
 * auto-playing, balance checks, free spins, auto-play, bonus boxes, currency switching, errors,
 * the history panels and closing.
 */
using System.Collections.Generic;
using System.Linq;
using ExitGames.Client.Photon;
using UnityEngine;
using Xunit;

public class SlotMachineTests
{
	const GameCode SLOT = GameCode.SLOT_MACHINE;

	static SlotMachine Slot { get { return SlotMachine.Instance; } }

	static Dictionary<byte, object> Sent { get { return GameScene.Server.Received.Last().Value; } }

	/// <summary>
	/// Only operation 101 requests with 1 under key 103 are counted, so joins, history and currency
	/// requests sent under the same operation are left out.
	/// </summary>
	static int Rolls { get { return GameScene.Server.Received.Count(op => op.Key == 101 && op.Value[103].Equals(1)); } }

	static string Toast { get { return PopupToast.instance.lblContent.text; } }

	/// <summary>
	/// The newest floating label, which shows the amount just gained.
	/// </summary>
	static string PlusText { get { return Slot.listItemTextPlus.Last().GetComponent<UILabel>().text; } }

	static void OpenFromLobby()
	{
		GameController.Instance.PanelGeneral.Grid.GetComponentsInChildren<GameItem>().First(g => g.lblName.text == "Slot Machine").OnClick();
	}

	// Logged in, the lobby's slot machine item clicked and the join reply: Gold, phien 7, jackpots
	// 9000 Zen and 5000 Gold, bet index 1 (taken only with free spins) and 10 lines.
	static void Join(long gold = 100000, int freeRoll = 0)
	{
		Play.LogIn("alice", 2000, gold);
		OpenFromLobby();
		// The reply is a list of key and value pairs: key 8 carries the Gold balance, so Mine.Gold
		// equals the gold argument, and key 4 carries the free spins left.
		Play.Answer(Play.MiniReply(SLOT, 301, 1, TypeMoney.Gold, 2, false, 3, 7L, 4, freeRoll, 5, 9000L, 6, 5000L, 7, 2000L, 8, gold, 24, 1, 25, 10));
	}

	// A roll reply in Gold: reel i shows i, i+1, i+2; each winning line pays symbol 3 on 5 reels;
	// the chosen scatter and bonus counts come back in keys 15 and 16.
	static OperationResponse RollReply(long win = 0, int free = 0, int[] bingo = null, bool bonus = false, bool endFree = false, long jackpotWon = 0)
	{
		// Reel i shows symbols i, i+1 and i+2, so the tests can check the stopped tiles by
		// position.
		int[][] reels = Enumerable.Range(0, 5).Select(i => new[] { i, i + 1, i + 2 }).ToArray();
		bingo = bingo ?? new int[0];
		// Keys 15 and 16 echo the panel's own scatter and bonus choices, and key 14 is the balance
		// after the win: 99000 plus win.
		OperationResponse reply = Play.MiniReply(SLOT, 1, 1, reels, 2, win, 3, free, 4, TypeMoney.Gold, 5, 8L, 6, bingo, 7, bingo.Select(b => 3).ToArray(),
			8, bingo.Select(b => 5).ToArray(), 9, 5000L, 10, 9000L, 11, 2000L, 12, 99000L, 13, 2000L, 14, 99000L + win, 15, Slot.num_scacctter, 16, Slot.num_bonnus,
			17, bonus, 18, 3, 19, 0L, 20, 0L, 21, 700L, 22, endFree);
		if (jackpotWon > 0)
			reply.Parameters[25] = jackpotWon;
		return reply;
	}

	// The reply, and frames until the last reel has stopped.
	static void Spin(OperationResponse reply)
	{
		Play.Answer(reply);
		// The loop stops after 90 frames, so a reel that never stops ends the loop instead of
		// hanging the test.
		for (int i = 0; i < 90 && Slot.isRolling; i++)
			Engine.Frame();
	}

	[Fact]
	public void JoiningFromTheLobbyShowsTheBoardFromTheReply()
	{
		Join(50000);

		// Opening from the lobby sends operation 101 with 100 under key 103.
		Assert.Equal(100, GameScene.Server.Received.Last(op => op.Key == 101).Value[103]);
		Assert.True(Slot.gameObject.activeSelf && Slot.objGameMain.activeSelf);
		Assert.False(Slot.objMiniSlotMachine.activeSelf);
		Assert.Equal(35, Slot.items.Length);
		Assert.All(Slot.listLine, line => Assert.Equal(7, line._items.Length));
		// A Gold join shows the Gold sprite and the jackpot from key 6 (5000), not the one from
		// key 5.
		Assert.Equal("_0004_xu", Slot.sprTypeMoney.spriteName);
		Assert.Equal("5,000 ", Slot.txQuyThuong.text);
		Assert.Equal("Lượt miễn phí: 0", Slot.txFreeRoll.text);
		// Total bet is lines times line bet: 10 lines at 100 per line gives 1,000.
		Assert.Equal("Tổng cược: 1,000", Slot.betLabel.text);
		Mine.Gold = 1234;
		// MoneyLb follows later balance changes, not only the value from the join.
		Assert.Equal("1,234 ", Slot.MoneyLb.text);
	}

	[Fact]
	public void LanesWrapAtBothEndsAndBetsWrapOverTheTable()
	{
		Join();
		for (int i = 0; i < 6; i++)
			Slot.MinusLanes();
		// Six steps down from 10 wrap around to 50, and one step up from 50 wraps to 5.
		Assert.Equal("Dòng: 50", Slot.lanesLabel.text);
		Slot.PlusLanes();
		Assert.Equal(5, Slot.lanes);
		Slot.MinusBetLine();
		// One step down from the lowest line bet wraps to the highest, 10,000.
		Assert.Equal("Cược: 10,000", Slot.lineBetLabel.text);
		Slot.PlusBetLine();
		// One step up from the highest line bet wraps to 100, so 5 lines give 500; MaxBet then
		// takes the top of both, 50 × 10,000 = 500,000.
		Assert.Equal("Tổng cược: 500", Slot.betLabel.text);
		Slot.MaxBet();
		Assert.Equal("Tổng cược: 500,000", Slot.betLabel.text);
	}

	[Fact]
	public void ChangesAreRefusedWhileSpinningOrAutoPlaying()
	{
		Join();
		Slot.Roll();
		Slot.PlusLanes();
		// While the first roll awaits its reply, a lane change is refused with a toast, and a
		// second Roll and a currency change send nothing, so Rolls stays at 1.
		Assert.Equal("Không thể thao tác khi đang quay", Toast);
		Assert.Equal(10, Slot.lanes);
		Slot.Roll();
		Slot.btChangeTypeMoney();
		Assert.Equal(1, Rolls);
		Spin(RollReply());
		Slot.Auto25();
		Slot.Roll();
		Slot.MaxBet();
		// During auto-play, bet changes get a different refusal toast from the one shown during a
		// single spin.
		Assert.Equal("Không thể thay đổi khi đang quay tự động", Toast);
		Assert.Equal(10, Slot.lanes);
	}

	[Fact]
	public void ARollTheBalanceCannotPayIsNotSentUnlessItIsFree()
	{
		Join(500);
		Slot.Roll();
		// With 500 Gold the 1,000 total bet is refused; at zero Gold the toast says the balance is
		// spent, and neither case sends a roll.
		Assert.Equal("Không đủ Gold để quay", Toast);
		Mine.Gold = 0;
		Slot.Roll();
		Assert.Equal("Bạn đã hết Gold", Toast);
		Assert.Equal(0, Rolls);

		Join(0, 2);
		Slot.Roll();
		// With free spins left the roll goes out even with no Gold, and key 1 carries 1 where a
		// paid roll sends 0.
		Assert.Equal(1, Sent[1]);
		Assert.Equal(1, Rolls);
	}

	[Fact]
	public void ASpinStopsOnTheResultAndShowsTheWinAndItsLine()
	{
		Join();
		Slot.SelectScactter2();
		Slot.SelectBonus3();
		Slot.Roll();
		// After SelectScactter2 and SelectBonus3 the request carries 4 and 5 under keys 4 and 5,
		// beside the 10 lines and the currency.
		Assert.Equal(new object[] { 1, 0, 10, TypeMoney.Gold, 4, 5 }, new object[] { Sent[103], Sent[1], Sent[2], Sent[3], Sent[4], Sent[5] });
		// The drag tween on the roll button runs as soon as the roll is sent.
		Assert.True(Slot.dragBtRoll.GetComponent<TweenPosition>().enabled);

		Spin(RollReply(2500, bingo: new[] { 5 }));
		for (int reel = 0; reel < 5; reel++)
			Assert.Equal(new[] { reel, reel + 1, reel + 2 }, Slot.listLine[reel]._items.Skip(2).Take(3).Select(t => t.type));
		Assert.Equal("Thắng: 2,500", Slot.winLabel.text);
		Assert.Equal("Tổng cược: 1,000", Slot.betLabel.text);
		Assert.Equal("+2,500 ", PlusText);
		// The win is added to the 99,000 balance: 99,000 + 2,500 = 101,500.
		Assert.Equal(101500, Mine.Gold);
		// Line 5 takes rows 2, 1, 0, 0, 0: tiles 4, 3, 2, 2, 2.
		int[] lit = { 4, 3, 2, 2, 2 };
		for (int reel = 0; reel < 5; reel++)
			Assert.Equal(new[] { lit[reel] }, Enumerable.Range(0, 7).Where(j => Slot.listLine[reel]._items[j].choice.activeSelf));
	}

	[Fact]
	public void FreeSpinsWonCountTheSpinUsedWhenSomeWereLeft()
	{
		Join();
		Slot.Roll();
		Spin(RollReply(free: 5));
		Assert.Equal(" +5 Free", PlusText);
		Assert.Equal("Lượt miễn phí: 5", Slot.txFreeRoll.text);
		// The first reply grants 5 free spins from none. This roll uses one of them and leaves 4,
		// so a reply of 6 shows +2, because the gain counts the spin just used.
		Slot.Roll();
		Spin(RollReply(free: 6));
		Assert.Equal(" +2 Free", PlusText);
	}

	[Fact]
	public void AutoPlayFollowsEachResultUntilItsCountOrRollAgain()
	{
		Join();
		Slot.Auto25();
		Slot.Roll();
		// Each result is followed by 1.1 s so that auto-play sends the next roll; after 25 replies
		// the count ends auto-play and the button label goes back to Quay.
		for (int i = 0; i < 25; i++)
		{
			Spin(RollReply());
			Engine.Run(1.1f);
		}
		Assert.Equal(25, Rolls);
		Assert.False(Slot.isAuto);
		Assert.Equal("Quay", Slot.btSpin.GetComponent<UILabel>().text);

		Slot.Auto50();
		Slot.Roll();
		Assert.Equal("Dừng", Slot.btSpin.GetComponent<UILabel>().text);
		Play.Answer(RollReply());
		// Pressing Roll during auto-play stops it: the pending reply is handled but no further
		// roll is sent, so the count only rises to 26.
		Slot.Roll();
		Engine.Run(3f);
		Assert.Equal(26, Rolls);
		Assert.Equal("Quay", Slot.btSpin.GetComponent<UILabel>().text);
	}

	[Fact]
	public void TheEndOfFreeSpinsShowsTheirTotalAndAutoPlayGoesOn()
	{
		Join(freeRoll: 1);
		Slot.Auto25();
		Slot.Roll();
		// A reply with endFree shows a popup with the free-spin total from key 21 (700); auto-play
		// still sends the next roll after 1.1 s, and the popup closes itself within another 2 s.
		Spin(RollReply(endFree: true));
		Assert.Equal("SlotMachine kết thúc lượt quay miễn phí, tổng thắng: 700 Xu", PopupConfirm.instance.lblContent.text);
		Engine.Run(1.1f);
		Assert.Equal(2, Rolls);
		Engine.Run(2f);
		Assert.True(PopupConfirm.instance == null);
	}

	[Fact]
	public void ABonusStopsAutoPlayAndItsBoxesAreOpenedUntilTheMainBoardComesBack()
	{
		Join();
		Slot.AutoBonus();
		Slot.Roll();
		Spin(RollReply());
		Engine.Run(1.1f);
		// AutoBonus stops at the bonus result: no third roll goes out, the spin button is
		// disabled, and the jackpot effect shows key 25's 300,000 once its animation has run.
		Spin(RollReply(bonus: true, jackpotWon: 300000));
		Engine.Run(2f);
		Assert.Equal(2, Rolls);
		Assert.False(Slot.isAuto || Slot.btSpin.enabled);
		Assert.True(JackpotWinEffect.instance.gameObject.activeSelf);
		Engine.Run(4f);
		Assert.Equal("300,000 ", JackpotWinEffect.instance.WinAmountLb.text);
		Assert.StartsWith("SlotMachine mở lượt chơi", PopupConfirm.instance.lblContent.text);

		// Confirming asks for the bonus board with 490; its reply hides the main board and shows 3
		// opens, the value of key 18 in the roll reply.
		PopupConfirm.instance.onOkClick();
		Assert.Equal(490, Sent[103]);
		Play.Answer(Play.MiniReply(SLOT, 490));
		MiniSlotMachineManager bonus = MiniSlotMachineManager.Instance;
		Assert.False(Slot.objGameMain.activeSelf);
		Assert.Equal("3", bonus.lblSoLanMo.text);
		foreach (int box in new[] { 4, 0, 8 })
		{
			bonus.openBox(box);
			Assert.Equal(box, Sent[1]);
			// Each box request sends its index under key 1, and each 491 reply shows that box's
			// prize and adds it, so three prizes of 1,500 make 4,500 with no opens left.
			Play.Answer(Play.MiniReply(SLOT, 491, 1, box, 2, 1500L));
		}
		Assert.Equal("1,500 ", bonus.boxes[8].text);
		Assert.Equal("0", bonus.lblSoLanMo.text);
		Assert.Equal("4,500 ", bonus.lblTongThuong.text);
		Engine.Run(2f);
		// With no opens left, the client sends a new join (100) after 2 s, and the join reply
		// brings the main board back with the spin button enabled.
		Assert.Equal(100, Sent[103]);
		Play.Answer(Play.MiniReply(SLOT, 301, 1, TypeMoney.Gold, 2, false, 3, 9L, 4, 0, 5, 9000L, 6, 5000L, 7, 2000L, 8, 104500L, 24, 0, 25, 10));
		Assert.True(Slot.objGameMain.activeSelf && Slot.btSpin.enabled);
		Assert.False(Slot.objMiniSlotMachine.activeSelf);
	}

	[Fact]
	public void AJoinWithABonusPendingOpensTheBonusBoard()
	{
		Play.LogIn();
		OpenFromLobby();
		// Key 2 true marks a pending bonus, with the opens left under key 18 and the prize so far
		// under key 19, so the join goes straight to the bonus board.
		Play.Answer(Play.MiniReply(SLOT, 301, 2, true, 3, 7L, 18, 2, 19, 800L));
		Assert.False(Slot.objGameMain.activeSelf);
		Assert.Equal("2", MiniSlotMachineManager.Instance.lblSoLanMo.text);
		Assert.Equal("800 ", MiniSlotMachineManager.Instance.lblTongThuong.text);
	}

	[Fact]
	public void TheCurrencyChangesAndOnlyItsJackpotUpdates()
	{
		Join();
		Slot.btChangeTypeMoney();
		// Changing currency sends 500 with the current currency; the reply switches to Zen from
		// key 2 and sets the Zen balance from key 3.
		Assert.Equal(new object[] { 500, TypeMoney.Gold }, new[] { Sent[103], Sent[1] });
		Play.Answer(Play.MiniReply(SLOT, 500, 1, 9000L, 2, TypeMoney.Zen, 3, 1800L));
		Assert.Equal("_0003_gem", Slot.sprTypeMoney.spriteName);
		Assert.Equal(1800, Mine.Zen);
		Assert.Equal("1,800 ", Slot.MoneyLb.text);
		Play.Answer(Play.MiniReply(SLOT, 502, 1, 6000L, 2, 9500L, 3, TypeMoney.Gold));
		// A 502 update changes the jackpot only for the currency on show, picked by key 3: with
		// Zen shown, a Gold update leaves 9,000 and a Zen update shows key 2's 9,500.
		Assert.Equal("9,000 ", Slot.txQuyThuong.text);
		Play.Answer(Play.MiniReply(SLOT, 502, 1, 6000L, 2, 9500L, 3, TypeMoney.Zen));
		Assert.Equal("9,500 ", Slot.txQuyThuong.text);
	}

	[Fact]
	public void ErrorsShowTheirMessageAnd601Or501EndTheSpin()
	{
		Join();
		Slot.Roll();
		Play.Answer(Play.MiniReply(SLOT, 0, 1, "Lỗi máy chủ"));
		Assert.Equal("Lỗi máy chủ", Toast);
		// An error reply (0) toasts its key 1 message and ends the spin, so Roll works again; 601
		// ends the spin without a message, and 501 toasts and also clears the static lock.
		Assert.False(Slot.isRolling);
		Slot.Roll();
		Assert.Equal(2, Rolls);
		Play.Answer(Play.MiniReply(SLOT, 601));
		Assert.False(Slot.isRolling);
		Slot.Roll();
		Play.Answer(Play.MiniReply(SLOT, 501, 1, "Phiên đã đóng"));
		Assert.Equal("Phiên đã đóng", Toast);
		Assert.False(Slot.isRolling || SlotMachine.locked);
	}

	[Fact]
	public void HistoryRankingAndJackpotHistoryAreAskedForByTheirPanels()
	{
		Join();
		Slot.btHistory();
		// Each panel asks with its own code: 512 for history, 513 for the ranking when it is
		// enabled and 514 for the jackpot history, and fills its rows from key 2.
		Assert.Equal(512, Sent[103]);
		Play.Answer(Play.MiniReply(SLOT, 512, 2, new[] { new object[] { 7L, "10:00", 1000L, 0L }, new object[] { 6L, "09:59", 1000L, 2500L } }));
		Assert.True(Slot.history.activeSelf);
		Assert.Equal("2,500 ", Slot.listItemHistory[1].lblWin.text);
		// A history row with a non-zero win has its background sprite enabled.
		Assert.True(Slot.listItemHistory[1].GetComponent<UISprite>().enabled);

		Slot.slotRanking.gameObject.SetActive(true);
		Assert.Equal(513, Sent[103]);
		Play.Answer(Play.MiniReply(SLOT, 513, 2, new[] { new object[] { "bob", 90000L } }));
		Assert.Equal("bob", Slot.slotRanking.grid.GetComponentInChildren<RankingItem>().lblName.text);

		Slot.ShowJpHistory();
		Assert.Equal(514, Sent[103]);
		Play.Answer(Play.MiniReply(SLOT, 514, 2, new[] { new object[] { 3L, "08:00", "carol", 500000L } }));
		itemHistory record = Slot.historyJackPot.grid.GetComponentInChildren<itemHistory>();
		Assert.Equal("carol", record.lblBet.text);
		// The loading popup is hidden once the replies have arrived.
		Assert.False(PopupLoading.instance.gameObject.activeSelf);
	}

	[Fact]
	public void ClosingWhileAutoPlayingKeepsItSpinningOffScreenAndBackGoesToTheMiniGames()
	{
		Join();
		Slot.Auto25();
		Slot.Roll();
		Slot.btCloseSlotMachine();
		Assert.True(Slot.gameObject.activeSelf);
		// Closing during auto-play keeps the object active but moves it to x = 10000, so rolls go
		// on off screen.
		Assert.Equal(10000, Slot.transform.localPosition.x);
		Spin(RollReply());
		Engine.Run(1.1f);
		Assert.Equal(2, Rolls);

		OpenFromLobby();
		OperationResponse join = Play.MiniReply(SLOT, 301, 1, TypeMoney.Gold, 2, false, 3, 7L, 4, 0, 5, 9000L, 6, 5000L, 7, 2000L, 8, 99000L, 24, 0, 25, 10);
		Play.Answer(join);
		// A new join moves the panel back to the origin.
		Assert.Equal(Vector3.zero, Slot.transform.localPosition);
		Assert.True(Slot.cameraEffectLine.gameObject.activeSelf);

		// Back behind the mini-game list, then joined again from it: in front once more.
		int depth = Slot.slotMachinePanel.depth;
		Slot.onBackClick();
		Assert.Equal(ScreenCode.LIST_MINI_GAMES, GameController.CurrentScreen);
		Play.Answer(join);
		// Back leads to the mini-games list; joining again restores the panel's earlier depth, and
		// closing without auto-play deactivates the panel.
		Assert.Equal(depth, Slot.slotMachinePanel.depth);
		Slot.btCloseSlotMachine();
		Assert.False(Slot.gameObject.activeSelf);
	}
}
