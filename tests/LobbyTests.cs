/*
 * Drives the lobby through its panels and the recorded server. Each test logs in, clicks or calls
 * a panel handler, then checks either the request that reached the server or the screen after a
 * scripted reply. OpenBoards chains the login, a click on Ba cây and the board-list reply, so
 * later tests start on the board list.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class LobbyTests
{
	static GameController Gc { get { return GameController.Instance; } }

	// The last request with that tag (operation 200) that reached the server.
	static Dictionary<byte, object> Sent(int tag)
	{
		// Last throws when no request matches, so a test fails here if the expected request was
		// never sent.
		return GameScene.Server.Received.Last(op => op.Key == 200 && (int)op.Value[100] == tag).Value;
	}

	static GameItem Item(GameObject area, string name)
	{
		return area.GetComponentsInChildren<GameItem>().First(i => i.lblName.text == name);
	}

	static string Toast()
	{
		return PopupToast.instance != null && PopupToast.instance.gameObject.activeSelf ? PopupToast.instance.lblContent.text : null;
	}

	// The lobby, a click on Ba Cây and the server's board list (Zen bets 1000/5000/10000, Gold 100/500).
	static void OpenBoards(int[] zenBets = null, params object[] boards)
	{
		Play.LogIn();
		Item(Gc.PanelGeneral.Grid.gameObject, "Ba cây").OnClick();
		// Reply 10 carries the game at key 1, the room type at 2, the currency at 3, the board
		// rows at 4 and the Zen and Gold bet lists at 5 and 6. Each row starts with its id, name
		// and bet. The second default row shows as 6/6, and later tests rely on that board being
		// full.
		Play.Answer(Play.Reply(10, 1, (int)GameCode.BA_CAY, 2, (int)RoomType.BINH_DAN, 3, (int)TypeMoney.Zen,
			4, boards.Length > 0 ? boards : new object[] { new object[] { 5L, "Bàn 5", 1000L, 2, 6, 0 }, new object[] { 6L, "Bàn 6", 5000L, 6, 6, 0 } },
			5, zenBets ?? new[] { 1000, 5000, 10000 }, 6, new[] { 100, 500 }));
	}

	static List<BoardItem> Rows()
	{
		return Gc.PanelBoardControl.panelListBoard.listBoardGrid.GetComponentsInChildren<BoardItem>().ToList();
	}

	[Fact]
	public void TheLobbyListsTheGamesInSortOrderAndAClickAsksForTheBoards()
	{
		Play.LogIn();

		Transform grid = Gc.PanelGeneral.Grid.transform;
		// Children are ordered by x so the comparison follows the on-screen order. The two mini
		// games come first in no fixed order, so they are sorted by name before comparing.
		var names = Enumerable.Range(0, grid.childCount).Select(grid.GetChild).OrderBy(t => t.localPosition.x)
			.Select(t => t.GetComponent<GameItem>().lblName.text).ToList();
		Assert.Equal(new[] { "Ba cây", "Tiến lên", "Xóc đĩa" }, names.Skip(2));
		Assert.Equal(new[] { "Slot Machine", "Tài Xỉu" }, names.Take(2).OrderBy(n => n));

		Item(grid.gameObject, "Ba cây").OnClick();
		var sent = Sent(10);
		// The first list request uses the BINH_DAN room, Zen, an empty name filter and -1 as the
		// bet filter.
		Assert.Equal(new object[] { (int)GameCode.BA_CAY, (int)RoomType.BINH_DAN, (int)TypeMoney.Zen, "", -1 }, new object[] { sent[1], sent[2], sent[3], sent[4], sent[5] });
	}

	[Fact]
	public void AnInactiveGameOnlyToasts()
	{
		Play.LogIn();
		int before = GameScene.Server.Received.Count;

		Item(Gc.PanelGeneral.Grid.gameObject, "Xóc đĩa").OnClick();
		Assert.Equal("Trò chơi đang được phát triển", Toast());
		PopupToast.instance.Hide();
		MiniGameManager.Instance.SlotMachineBoard.Enable = false;
		Gc.PanelGeneral.onOpenPnMG();
		Item(Gc.PanelListGame.ListGameArea, "Slot Machine").OnClick();
		Assert.Equal("Trò chơi đang được phát triển", Toast());
		// An unchanged request count shows that neither click reached the server.
		Assert.Equal(before, GameScene.Server.Received.Count);
	}

	[Fact]
	public void TheMiniGameListOpensFromTheLobbyAndJoinsAGame()
	{
		Play.LogIn();
		MiniGameManager.Instance.TaiXiuBoard.Enable = true;

		Gc.PanelGeneral.onOpenPnMG();
		Assert.Equal(ScreenCode.LIST_MINI_GAMES, GameController.CurrentScreen);
		Item(Gc.PanelListGame.ListGameArea, "Tài Xỉu").OnClick();
		// Joining a mini game uses operation 101 rather than a tagged request, with the game code
		// under key 102 and 100 under key 103.
		var join = GameScene.Server.Received.Last();
		Assert.Equal(101, join.Key);
		Assert.Equal((int)GameCode.TAI_XIU, join.Value[102]);
		Assert.Equal(100, join.Value[103]);

		Gc.PanelGeneral.onClosePnMG();
		Assert.Equal(ScreenCode.LOBBY, GameController.CurrentScreen);
		Assert.True(Gc.PanelGeneral.gameObject.activeSelf);
	}

	[Fact]
	public void TheGameListPanelOpensTheEntrysOwnGame()
	{
		Play.LogIn();

		Gc.PanelListGame.show();
		Assert.Equal(3, Gc.PanelListGame.ListGameArea.transform.childCount);
		Item(Gc.PanelListGame.ListGameArea, "Tiến lên").OnClick();   // first in the list, not code 1
		Assert.Equal((int)GameCode.TIEN_LEN_MIEN_NAM, Sent(10)[1]);
	}

	[Fact]
	public void TheInBoardMiniGameListShowsSmallItemsGrowsAndClears()
	{
		Play.LogIn();
		PanelListMiniInGame panel = Object.FindObjectOfType<PanelListMiniInGame>();

		panel.show();
		Assert.Equal(2, panel.ListGameArea.GetComponentsInChildren<GameItem>().Count(i => i.isMiniInBoard));
		panel.onRunAtion();
		// onRunAtion restarts the background at zero scale and grows it to full size within about
		// a second.
		Assert.Equal(Vector3.zero, panel.Background.transform.localScale);
		Engine.Run(1.1f);
		Assert.Equal(Vector3.one, panel.Background.transform.localScale);
		panel.clear();
		Assert.Equal(0, panel.ListGameArea.transform.childCount);
	}

	[Fact]
	public void TheBoardListReplyShowsTheBoardsAndARowJoins()
	{
		OpenBoards();

		PanelBoardControl panel = Gc.PanelBoardControl;
		Assert.Equal(ScreenCode.LIST_BOARD, GameController.CurrentScreen);
		Assert.Equal(GameCode.BA_CAY, GameController.CurrentGameId);
		Assert.Equal("Ba cây", panel.GameNameLb.text);
		Assert.Equal(new[] { "Bàn 5", "Bàn 6" }, Rows().Select(r => r.lblName.text));
		Assert.Equal("6/6", Rows()[1].lblPlayers.text);
		// The bet filter starts with ALL, followed by the Zen bets of the reply formatted as money
		// without a currency name.
		Assert.Equal(new[] { PanelBoardControl.ALL, "1,000 ", "5,000 ", "10,000 " }, panel.PopupListBet.items);

		Rows()[1].OnClick();
		Assert.Equal(6L, Sent(11)[1]);
	}

	[Fact]
	public void QuickPlayOrAJoinReplySetsTheCurrentBoardAndARefusalToasts()
	{
		OpenBoards();

		Gc.PanelBoardControl.btnQuickPlay.OnClick();
		Assert.Equal((int)GameCode.BA_CAY, Sent(12)[1]);
		// Reply 11 with true at key 1 sets the current board from the game at key 3 and the
		// players at key 4, keeping their display names.
		Play.Answer(Play.Reply(11, 1, true, 3, (int)GameCode.BA_CAY, 4, new object[] { new object[] { 7, "Alice alice" }, new object[] { 8, "Bob" } }));
		Assert.Equal(GameCode.BA_CAY, GameController.CurrentBoard.GameId);
		Assert.Equal(new[] { "Alice alice", "Bob" }, GameController.CurrentBoard.ListPlayers.Select(p => p.DisplayName));

		BaseBoardController joined = GameController.CurrentBoard;
		// A refusal carries false plus a message at key 2. The message is toasted, and the board
		// joined before stays current.
		Play.Answer(Play.Reply(11, 1, false, 2, "Bàn đã đầy"));
		Assert.Equal("Bàn đã đầy", Toast());
		Assert.Same(joined, GameController.CurrentBoard);
	}

	[Fact]
	public void TheBoardToolsAskForTheListAgain()
	{
		OpenBoards();
		PanelBoardControl panel = Gc.PanelBoardControl;

		panel.btnGold.OnClick();
		Assert.Equal(TypeMoney.Gold, GameController.TypeMoneyBet);
		// Switching to Gold re-requests the list with Gold at key 3 and rebuilds the bet filter
		// from the Gold bets.
		Assert.Equal(new[] { PanelBoardControl.ALL, "100 ", "500 " }, panel.PopupListBet.items);
		Assert.Equal((int)TypeMoney.Gold, Sent(10)[3]);

		int before = GameScene.Server.Received.Count;
		panel.onRefresh();
		Assert.Equal(before + 1, GameScene.Server.Received.Count);

		PopupFindBoard find = panel.GetComponentInChildren<PopupFindBoard>(true);
		find.gameObject.SetActive(true);
		find.inputBoardName.value = "Bàn 6";
		find.btnOk.OnClick();
		// The find popup sends the typed name at key 4 and then closes itself.
		Assert.Equal("Bàn 6", Sent(10)[4]);
		Assert.False(find.gameObject.activeSelf);
	}

	[Fact]
	public void TheBetFilterSendsTheLeastBetOrMinusOneForTatCa()
	{
		OpenBoards();
		UIPopupList bets = Gc.PanelBoardControl.PopupListBet;

		// items[2] is the second bet after ALL, 5,000, and it is sent as 5000 at key 5. Choosing
		// ALL sends -1.
		bets.value = bets.items[2];
		Gc.PanelBoardControl.ChangeSortMinBet();
		Assert.Equal(5000, Sent(10)[5]);
		bets.value = PanelBoardControl.ALL;
		Gc.PanelBoardControl.ChangeSortMinBet();
		Assert.Equal(-1, Sent(10)[5]);
	}

	[Fact]
	public void CheckFullCountsTheSeatsOfEachGame()
	{
		GameScene.Start();
		PanelBoardControl panel = Gc.PanelBoardControl;

		// A HAI_NGUOI board is full at two players for any game. DEFAULT boards use per-game seat
		// counts, checked here at the count and at one below it.
		Assert.True(panel.CheckFull(GameCode.POKER, 2, TypeBoard.HAI_NGUOI));
		Assert.False(panel.CheckFull(GameCode.POKER, 1, TypeBoard.HAI_NGUOI));
		var seats = new Dictionary<GameCode, int> { { GameCode.BA_CAY, 6 }, { GameCode.TIEN_LEN_MIEN_NAM, 4 }, { GameCode.PHOM, 4 }, { GameCode.SAM, 5 }, { GameCode.XOC_DIA, 11 }, { GameCode.POKER, 9 } };
		foreach (var game in seats)
		{
			Assert.True(panel.CheckFull(game.Key, game.Value, TypeBoard.DEFAULT));
			Assert.False(panel.CheckFull(game.Key, game.Value - 1, TypeBoard.DEFAULT));
		}
		Assert.True(panel.CheckFull(GameCode.TAI_XIU, 0, TypeBoard.DEFAULT));   // no seat count: always full
	}

	[Fact]
	public void HidingFullBoardsFiltersTheListUntilShownAgain()
	{
		OpenBoards();
		PanelBoardControl panel = Gc.PanelBoardControl;

		// With full boards hidden, the 6/6 row drops out. The filter stays on for a new list,
		// which hides Bàn 7, a HAI_NGUOI board with two players. A second call turns the filter
		// off and shows every row again.
		panel.OnHideFullBoards();
		Assert.Equal(new[] { "Bàn 5" }, Rows().Select(r => r.lblName.text));
		panel.ShowListBoard(new List<CBoard> { new CBoard { Name = "Bàn 7", NumPlayer = 2, BoardType = TypeBoard.HAI_NGUOI }, new CBoard { Name = "Bàn 8", NumPlayer = 3 } });
		Assert.Equal(new[] { "Bàn 8" }, Rows().Select(r => r.lblName.text));
		panel.OnHideFullBoards();
		Assert.Equal(new[] { "Bàn 7", "Bàn 8" }, Rows().Select(r => r.lblName.text));
	}

	[Fact]
	public void CreatingABoardSendsTheBetPickedOnTheSlider()
	{
		OpenBoards();

		Gc.PanelBoardControl.btnCreateBoard.OnClick();
		CCreateBoardSlider slider = PopupCreateBoard.instance.slider;
		// The slider bounds come from the lowest and highest Zen bets of the reply.
		Assert.Equal(new[] { "1,000 ", "10,000 " }, new[] { slider.lblMin.text, slider.lblMax.text });
		slider.Slider.value = 1f;
		slider.onSliderChange();
		slider.onAcceptClick();
		// A slider value of 1 picks the top bound, sent as 10000 at key 4 of tag 13. The popup
		// closes only after the next frame.
		Assert.Equal(10000L, Sent(13)[4]);
		Engine.Frame();
		Assert.False(PopupCreateBoard.instance.gameObject.activeSelf);
	}

	[Fact]
	public void AnEmptyBetListStillOpensTheBoardsAndTheCreatePopup()
	{
		OpenBoards(new int[0]);

		Assert.Equal(new[] { PanelBoardControl.ALL }, Gc.PanelBoardControl.PopupListBet.items);
		Gc.PanelBoardControl.onCreateBoardClick();
		Assert.True(PopupCreateBoard.instance.slider.gameObject.activeSelf);
	}

	[Fact]
	public void EventAndGiftOpenTheirPopupsOrTheLogin()
	{
		Play.LogIn();
		PanelGeneral lobby = Gc.PanelGeneral;

		lobby.onEventClick();
		Assert.True(PopupEvent.instance.gameObject.activeSelf);
		lobby.onGiftClick();
		Assert.Equal("Tính năng sắp ra mắt", Toast());
		// CANT_GIFT and IsLogin are static, so each is restored right after the call it affects.
		// The gift click toasts while CANT_GIFT is false and opens PopupGift while it is true.
		GameController.CANT_GIFT = true;
		lobby.onGiftClick();
		GameController.CANT_GIFT = false;
		Assert.True(PopupGift.isActiveSelf);

		GameController.IsLogin = false;
		lobby.onEventClick();
		GameController.IsLogin = true;
		// Without a login, the event click goes to the login screen instead of the popup.
		Assert.Equal(ScreenCode.LOGIN, GameController.CurrentScreen);
	}

	[Fact]
	public void ServerNoticesShowMailBonusAndChat()
	{
		Play.LogIn();
		PanelGeneral lobby = Gc.PanelGeneral;

		// Reply 14 carries the unread mail count at key 1. The mark shows that count, and hideMark
		// sets CountMail to zero.
		Play.Answer(Play.Reply(14, 1, 3));
		Assert.True(lobby.MarkNewMail.gameObject.activeSelf);
		Assert.Equal("3", lobby.MarkNewMail.GetComponentInChildren<UILabel>().text);
		lobby.hideMark();
		Assert.Equal(0, Gc.CountMail);
		lobby.onOpenPnMG();
		Play.Answer(Play.Reply(14, 1, 2));   // away from the lobby: shown when it opens
		lobby.onClosePnMG();
		Assert.Equal("2", lobby.MarkNewMail.GetComponentInChildren<UILabel>().text);
		// A count of zero hides the mark. Calling hideMark while the mark is hidden still leaves
		// the label text at 0.
		Play.Answer(Play.Reply(14, 1, 0));   // nothing unread: no mark
		Assert.False(lobby.MarkNewMail.gameObject.activeSelf);
		lobby.hideMark();                     // marking read with the mark already hidden
		Assert.Equal(0, Gc.CountMail);
		Assert.Equal("0", lobby.MarkNewMail.GetComponentInChildren<UILabel>(true).text);

		// Reply 15 switches LightEffect on or off from the flag at key 1.
		Play.Answer(Play.Reply(15, 1, true));
		Assert.True(lobby.LightEffect.activeSelf);
		Play.Answer(Play.Reply(15, 1, false));
		Assert.False(lobby.LightEffect.activeSelf);

		Play.Answer(Play.Reply(16, 1, "Bob: chào"));
		Play.Answer(Play.Reply(16, 1, "An: hi"));
		// Each reply 16 adds a chat line. The preview holds the last line, and the content joins
		// all lines with newlines.
		Assert.Equal("An: hi", lobby.chatPopup.lblPreview.text);
		Assert.Equal("Bob: chào\nAn: hi", lobby.chatPopup.lblContent.text);
	}
}
