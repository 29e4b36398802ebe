/*
 * Lets the user pick a player, a rank from 1 to 13 and a suit from popup lists, and assign that
 * card to a player on GameController.CurrentBoard. OnEnable refills the lists and clears earlier
 * picks. OnClickOk encodes the card for the current game with convetCard2Number and rejects a card
 * already taken or a full hand. It then records the code in ListDetail, shows it in a DetailItem
 * row and pushes the user name onto ScheduleAddedCard. OnClickDelete pops that name to undo picks
 * newest first, and sendData posts ListDetail as JSON with message code 413.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using LitJson;

public class PopupSetCard : MonoBehaviour {

	/// <summary>
	/// User names in the order their cards were added, one entry per card. It is created only in
	/// OnEnable, so it stays null if no board was present when the popup was enabled.
	/// </summary>
	public List<string> ScheduleAddedCard { get; set; }
	BaseBoardController CurrentBoard;
	public GameObject DetailItem;
	public UIPopupList PopupListUser;
	public UIPopupList PopupListCard;
	public UIPopupList PopupListSuit;
	public List<DetailItem> ListItems;
	public UIScrollView Sroll;
	public UIGrid Grid;
	public List<DetailCard> ListDetail;

	// Use this for initialization
	void Start () {
		ListItems = new List<DetailItem> ();
		ListDetail = new List<DetailCard> ();
	}

	void OnEnable() 
	{
		// With no current board nothing is refreshed, and the picks and ScheduleAddedCard from
		// before are kept.
		if (GameController.CurrentBoard != null) {
			CurrentBoard = GameController.CurrentBoard;
			showUserName ();
			showListCard ();
			showListSuit ();
			clearAllChooseCard ();
			ScheduleAddedCard = new List<string> ();
		}
	}

	public void showUserName() 
	{
		PopupListUser.Clear ();
		
		// Players with a null DisplayName are left out; if none remain, the list stays empty and
		// no "CardBoard" entry is added either.
		List<string> list_username = CurrentBoard.ListPlayers.Where(x => x.DisplayName != null).Select(x => x.DisplayName).ToList();
		if (list_username.Count <= 0) return;

		foreach (string username in list_username) {
			PopupListUser.AddItem (username);
		}

		// On poker boards "CardBoard" is offered as a user, and CheckNumberCard limits it by
		// getMaxCard rather than by two cards.
		if (CurrentBoard.GameId == GameCode.POKER) {
			PopupListUser.AddItem ("CardBoard");
		}
		 
	}

	public void showListCard() 
	{
		PopupListCard.Clear ();
		// Ranks are offered as the texts "1" to "13", and OnClickOk parses the chosen text back
		// into a CardRank.
		for (int i = 0; i < 13; i++) {
			PopupListCard.AddItem ((i+1).ToString());
		}
	}



	public void showListSuit() 
	{
		PopupListSuit.Clear ();
		string[] suit = new string[4] { "Bich", "Chuon", "Ro", "Co" };
		foreach (string s in suit) {
			PopupListSuit.AddItem (s);
		}
	}

	/// <summary>
	/// When is_created is true, a new row for the user is added and the grid is laid out again. The
	/// card then goes on the first row with that name, with no leading comma for the first card;
	/// rank 12 of HEART, for example, shows as "12Co".
	/// </summary>
	public void showListChoose(string user_name, CardRank rank, CardSuit suit, bool is_created = false)
	{
		if (is_created)
		{
			GameObject goChild = NGUITools.AddChild (Grid.gameObject, DetailItem);
			DetailItem comp = goChild.GetComponent<DetailItem>();
			comp.UserName = user_name;
			comp.setName (user_name);
			ListItems.Add (comp);
			Grid.Reposition ();
			Sroll.ResetPosition ();
		}

		DetailItem comp_item = ListItems.FirstOrDefault (x => x.UserName.Equals (user_name));
		if (comp_item == null)
		    return;

		string suit_name = string.Empty;
		switch (suit)
		{
			case CardSuit.SPADE:
				suit_name = "Bich";
				break;
			case CardSuit.CLUB:
				suit_name = "Chuon";
				break;
			case CardSuit.DIAMOND:
				suit_name = "Ro";
				break;
			case CardSuit.HEART:
				suit_name = "Co";
				break;
		}

		comp_item.addCardName (string.Format ("{0}{1}", (int)rank, suit_name), is_created);
	}




	public void clearAllChooseCard()
	{
		if (ListDetail != null)
		    ListDetail.Clear ();

		if (ListItems != null)
		    ListItems.Clear ();

		Utils.cleanAllChilds (Grid.gameObject);
	}

	public void OnClickDelete()
	{
		// Picks are undone newest first, by taking the user of the last added card and removing
		// that user's last card code and last row entry.
		if (ScheduleAddedCard.Count <= 0) return;

		string last_user = ScheduleAddedCard [ScheduleAddedCard.Count-1];
		ScheduleAddedCard.RemoveAt (ScheduleAddedCard.Count-1);

		DetailCard card = ListDetail.FirstOrDefault (x => x.UserName.Equals (last_user));
		if (card == null) {
			PopupToast.Show(Localization.Get("cannot_act"));
			return;
		}
		card.removeOneCard ();

		DetailItem item = ListItems.FirstOrDefault (x => x.UserName.Equals (last_user));
		if (item == null) {
			PopupToast.Show(Localization.Get("cannot_act"));
			return;
		}
		item.deleteOneCard ();
	}

	public void OnClickDeleteAll()
	{
		// This clears the card data, the rows and ScheduleAddedCard, so nothing is left to undo.
		clearAllChooseCard ();
		ScheduleAddedCard.Clear ();
	}

	public void OnClickClose()
	{
		gameObject.SetActive (false);
	}

	public void OnClickOk()
	{
		string user_name = PopupListUser.value;
		int card_name_tmp;
		// A rank text that does not parse becomes -1 and the click does nothing; an unknown suit
		// text falls back to SPADE.
		int card_name_data = int.TryParse (PopupListCard.value, out card_name_tmp)
			? card_name_tmp : -1;
		CardRank card_name = (CardRank)card_name_data;

		CardSuit card_suit;
		switch (PopupListSuit.value) {
			case "Bich":
				card_suit = CardSuit.SPADE;
				break;
			case "Chuon":
				card_suit = CardSuit.CLUB;
				break;
			case "Ro":
				card_suit = CardSuit.DIAMOND;
				break;
			case "Co":
				card_suit = CardSuit.HEART;
				break;
			default:
				card_suit = CardSuit.SPADE;
				break;
		}

		if (card_name_data != -1) {

			int data = convetCard2Number (CurrentBoard.GameId, card_name, card_suit);

			// The check spans every user's cards, so a card can be assigned to only one player.
			if (CheckExitsCard (user_name, card_name, card_suit)) {
				PopupToast.Show(Localization.Get("card_seleted"));
				return;
			}

			bool is_valid_number_card = CheckNumberCard (CurrentBoard.GameId, user_name);
			if (!is_valid_number_card) {
				PopupToast.Show(Localization.Get("overflow_card"));
				return;
			}

			// Whether this user already has an entry decides if both the data entry and the row
			// are created or appended to.
			DetailCard existing_user = ListDetail.FirstOrDefault (x => x.UserName.Equals (user_name));
			SaveChooseCard (user_name, data, existing_user == null);
			showListChoose (user_name, card_name, card_suit, existing_user == null);
			ScheduleAddedCard.Add (user_name);
		}
	}


	public void SaveChooseCard(string user_name, int data, bool is_created = false)
	{
		if (is_created) {
			DetailCard d_card = new DetailCard (user_name); // khoi tao 1 user
			d_card.addCardToList (data);
			ListDetail.Add (d_card);
		} else {
			// Reached only when OnClickOk found an entry for user_name, so Find returns it.
			ListDetail.Find (x => x.UserName.Equals (user_name)).addCardToList (data);
		}
	}

	public bool CheckExitsCard(string user_name, CardRank rank, CardSuit suit)
	{
		if (ListDetail == null || ListDetail.Count <= 0) return false;
		foreach (DetailCard d_card in ListDetail) {
			if (d_card.ListCard.Exists (x => x == convetCard2Number (CurrentBoard.GameId, rank, suit))) {
				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// A user with no cards yet always passes. On a poker board a player is capped at 2 cards,
	/// while "CardBoard" and other games use getMaxCard; a PHOM user who already holds 9 cards, for
	/// example, is refused.
	/// </summary>
	public bool CheckNumberCard(GameCode game_id, string user_name)
	{
		if (!ListDetail.Exists (x => x.UserName.Equals (user_name))) {
			return true;
		}

		DetailCard d_card = ListDetail.FirstOrDefault (x => x.UserName.Equals (user_name));

		if (CurrentBoard.GameId == GameCode.POKER && user_name != "CardBoard") {
			if (d_card.ListCard.Count < 2)
				return true;
			return false;
		} else {
			if (d_card.ListCard.Count < this.getMaxCard(game_id))
				return true;
			return false;
		}
	}

	public void sendData()
	{
		Debug.Log ("List card " + JsonMapper.ToJson (ListDetail));
		// Key 1 carries ListDetail serialized by LitJson, one object per user with its name and
		// card codes, and key 2 carries the current game id.
		Dictionary<byte, object> d = new Dictionary<byte, object>();
		d[1] = JsonMapper.ToJson(ListDetail);
		d[2] = GameController.CurrentGameId;
		NetworkController.sendMessage(413, d);
	}

	public void sendDataUpdown()
	{
		// Sends the same message code with only the UP_DOWN game id and no card list.
		Dictionary<byte, object> d = new Dictionary<byte, object>();
		d[2] = GameCode.UP_DOWN;
		NetworkController.sendMessage(413, d);
	}


	//convert from value and type to number UI
	public int convetCard2Number(GameCode game_id, CardRank value, CardSuit suit)
	{
		// For BA_CAY the suit picks a block of 9 and the rank is added to it, so rank 5 of HEART
		// gives 2*9+5 = 23.
		if (game_id == GameCode.BA_CAY) {
			// BA_CAY numbers HEART before DIAMOND (as CCard decodes it).
			int s = suit == CardSuit.HEART ? 2 : suit == CardSuit.DIAMOND ? 3 : (int)suit;
			return s*9 + (int)value;
		} else if (game_id == GameCode.TIEN_LEN_MIEN_NAM) {
			// Ranks 1 and 2 are moved above 13, giving groups of four in the order 3 to K, then A,
			// then 2: rank 3 gives 0+suit, 13 gives 40+suit, 1 gives 44+suit and 2 gives 48+suit.
			if ((int)value <= 2) return ((int)value - 1 + 13 - 2)*4 + (int)suit;
			return ((int)value - 1 - 2)*4 + (int)suit;
		} else if (game_id == GameCode.SAM) {
			if ((int)value <= 2) return ((int)value - 1 + 13 - 2)*4 + (int)suit;
			return ((int)value - 1 - 2)*4 + (int)suit;
		} else if (game_id == GameCode.PHOM) {
			// PHOM keeps ranks in plain order, so rank 1 gives 0+suit and 13 gives 48+suit.
			return ((int)value - 1)*4 + (int)suit;
		} else if (game_id == GameCode.POKER) {
			// Adding 11 mod 13 puts rank 2 first and the ace last: rank 2 gives 0+suit, 13 gives
			// 44+suit and 1 gives 48+suit.
			return (((int)value + 11) % 13)*4 + (int)suit;
		}

		// Other games map every card to 0.
		return 0;
	}

	/// <summary>
	/// Other games get 0, so CheckNumberCard lets a user there hold only the first card.
	/// </summary>
	public int getMaxCard(GameCode game_id)
	{
		int max_card = 0;
		switch (game_id) {
			case GameCode.BA_CAY:
				max_card = 3;
				break;
			case GameCode.TIEN_LEN_MIEN_NAM:
				max_card = 13;
				break;
			case GameCode.SAM:
				max_card = 10;
				break;
			case GameCode.PHOM:
				max_card = 9;
				break;
			case GameCode.POKER:
				max_card = 5;
				break;
		}

		return max_card;
	}

	/// <summary>
	/// One user's card codes from convetCard2Number, in the order they were added; ListDetail holds
	/// one of these for each user.
	/// </summary>
	public class DetailCard
	{
		public DetailCard (string user_name)
		{ 
			this.UserName = user_name; 
			this.ListCard = new List<int> ();
		}

		public string UserName { get; set; }

		public List<int> ListCard { get; set; }

		public void addCardToList(int data_card)
		{ 
			this.ListCard.Add (data_card); 
		}

		public void removeOneCard()
		{
			// Removes the newest code; on an empty list RemoveAt throws
			// ArgumentOutOfRangeException.
			this.ListCard.RemoveAt (this.ListCard.Count - 1);
		}

		public void removeAll()
		{
			this.ListCard.Clear ();
		}

		public string convertList2String()
		{ 
			return JsonMapper.ToJson(this.ListCard); 
		}
	}
}
