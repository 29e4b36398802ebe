/*
 * Drives the card-setting panel over a fake board. Open logs in, installs a board with the given
 * players and shows the panel; Give fills its three pickers and presses OK; Rows reads back each
 * player's listed cards; Toast reads the current popup text. The tests check the picker contents
 * per game, the order of undo and clear, the refusal of a card already given or one past the
 * limit, that every rank and suit round-trips through convetCard2Number and CCard, and that
 * test-only objects follow the Flag.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SetCardTests
{
	// The panel opened over a board of the given game, as a board's join reply leaves it.
	static PopupSetCard Open(GameCode game, params string[] players)
	{
		Play.LogIn();
		GameController.CurrentGameId = game;
		// Both the game id and the board are set before the panel is activated, and one
		// Engine.Frame runs so the pickers are filled before the test reads them.
		GameController.CurrentBoard = new BaseBoardController { GameId = game, ListPlayers = players.Select(n => new CPlayer { DisplayName = n }).ToList() };
		GameScene.SetCard.gameObject.SetActive(true);
		Engine.Frame();
		return GameScene.SetCard;
	}

	static void Give(string user, string rank, string suit)
	{
		PopupSetCard p = GameScene.SetCard;
		p.PopupListUser.value = user;
		p.PopupListCard.value = rank;
		p.PopupListSuit.value = suit;
		p.OnClickOk();
	}

	static string[] Rows()
	{
		return GameScene.SetCard.ListItems.Select(i => i.lbUserName.text + ":" + i.lbContent.text).ToArray();
	}

	static string Toast()
	{
		return PopupToast.instance == null ? null : PopupToast.instance.lblContent.text;
	}

	[Fact]
	public void ChosenCardsAreListedAndSent()
	{
		PopupSetCard p = Open(GameCode.TIEN_LEN_MIEN_NAM, "ann", "ben");
		Assert.Equal(new[] { "ann", "ben" }, p.PopupListUser.items);
		Assert.Equal(Enumerable.Range(1, 13).Select(i => i.ToString()), p.PopupListCard.items);
		Assert.Equal(new[] { "Bich", "Chuon", "Ro", "Co" }, p.PopupListSuit.items);
		Give("ann", "3", "Bich");
		Give("ben", "1", "Ro");
		Give("ann", "4", "Co");
		// Cards are grouped per player in the order they were given and joined by commas, so a
		// player's second card extends that player's row instead of adding a new one.
		Assert.Equal(new[] { "ann:3Bich,4Co", "ben:1Ro" }, Rows());

		p.sendData();
		var sent = GameScene.Server.Received.Last();
		Assert.Equal(413, sent.Value[100]);
		// Each player's cards go out as numbers in a JSON list under key 1, with the game under
		// key 2 and 413 under key 100.
		Assert.Equal("[{\"UserName\":\"ann\",\"ListCard\":[0,7]},{\"UserName\":\"ben\",\"ListCard\":[46]}]", sent.Value[1]);
		Assert.Equal(GameCode.TIEN_LEN_MIEN_NAM, sent.Value[2]);
		p.sendDataUpdown();
		// sendDataUpdown sends the same message with the game set to UP_DOWN.
		Assert.Equal(GameCode.UP_DOWN, GameScene.Server.Received.Last().Value[2]);
	}

	[Fact]
	public void DeleteUndoesTheNewestCardAndDeleteAllClears()
	{
		PopupSetCard p = Open(GameCode.PHOM, "ann", "ben");
		Give("ann", "3", "Bich");
		Give("ben", "1", "Ro");
		Give("ann", "4", "Co");
		p.OnClickDelete();
		p.OnClickDelete();
		// Two deletes remove the two newest cards, 4Co and then 1Ro, and the second player's row
		// stays with an empty list.
		Assert.Equal(new[] { "ann:3Bich", "ben:" }, Rows());
		Assert.Empty(p.ListDetail.Single(d => d.UserName == "ben").ListCard);
		p.OnClickDeleteAll();
		Assert.Empty(Rows());
		Assert.Empty(p.ListDetail);

		// Nothing left to undo: one row per player again, and no delete throws.
		Give("ann", "2", "Co");
		Assert.Equal(new[] { "ann:2Co" }, Rows());
		p.OnClickDelete();
		p.OnClickDelete();
		p.OnClickDelete();
		Assert.Equal(new[] { "ann:" }, Rows());
	}

	[Fact]
	public void OkRefusesAGivenCardAndOnePastTheCount()
	{
		PopupSetCard p = Open(GameCode.POKER, "ann", "ben");
		// Poker adds a CardBoard entry after the players.
		Assert.Equal(new[] { "ann", "ben", "CardBoard" }, p.PopupListUser.items);
		Give("ann", "5", "Co");
		Give("ben", "5", "Co");
		Assert.Equal(Localization.Get("card_seleted"), Toast());
		Give("ann", "6", "Co");
		Give("ann", "7", "Co");
		// A player who already holds two cards is refused a third, and the sixth card for
		// CardBoard is refused after five.
		Assert.Equal(Localization.Get("overflow_card"), Toast());
		for (int i = 1; i <= 6; i++)
			Give("CardBoard", i.ToString(), "Bich");
		Assert.Equal(new[] { "ann:5Co,6Co", "CardBoard:1Bich,2Bich,3Bich,4Bich,5Bich" }, Rows());
		Assert.Equal(Localization.Get("overflow_card"), Toast());
	}

	[Fact]
	public void CardNumbersDecodeToTheChosenCardInEveryGame()
	{
		PopupSetCard p = Open(GameCode.BA_CAY);
		foreach (GameCode game in new[] { GameCode.BA_CAY, GameCode.TIEN_LEN_MIEN_NAM, GameCode.SAM, GameCode.PHOM, GameCode.POKER })
			for (int rank = 1; rank <= (game == GameCode.BA_CAY ? 9 : 13); rank++)
				foreach (CardSuit suit in new[] { CardSuit.SPADE, CardSuit.CLUB, CardSuit.DIAMOND, CardSuit.HEART })
				{
					// The panel's ranks start at 1, CCard's at ACE = 0.
					CCard card = new CCard(game, p.convetCard2Number(game, (CardRank)rank, suit), 0);
					// Panel rank r decodes to CardRank r - 1, so 1 gives ACE; Ba Cay ranks only
					// run to 9.
					Assert.Equal((CardRank)(rank - 1), card.Rank);
					Assert.Equal(suit, card.Suit);
				}
	}

	[Fact]
	public void TestObjectsShowOnlyWithATestFlag()
	{
		GameScene.Start();
		Assert.False(Engine.Create<DisableTestObjec>("NoFlag").gameObject.activeSelf);
		Flag flag = Engine.Create<Flag>("Flag", null, f => f.IsTest = true);
		// A DisableTestObjec created while a Flag has IsTest set stays active; one created with no
		// flag, or after IsTest is cleared, is hidden.
		Assert.True(Engine.Create<DisableTestObjec>("Shown").gameObject.activeSelf);
		flag.IsTest = false;
		Assert.False(Engine.Create<DisableTestObjec>("Hidden").gameObject.activeSelf);
	}
}
