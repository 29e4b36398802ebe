/*
 * Fills one history row with an alternating background, the session, the time, the formatted bet
 * and win amounts, a note, and a card shown as a rank label with a suit sprite.
 */
using UnityEngine;

public class UpDownPopUpHistoryItem : MonoBehaviour {
	public UILabel SessionLb;
	public UILabel TimeLb;
	public UILabel BetValueLb;
	public UILabel ResultNumber;
	public UILabel NoteLb;
	public UILabel WinValueLb;
	public UISprite ResultType;
	public UISprite Bg;

	[HideInInspector]
	public int Number;
	[HideInInspector]
	public int Type;

	public void SetData(int stt, int session, string time,	long betValue, int resultNumber, int resultType, string note, long winValue) {
		// Odd row numbers clear the background sprite and even ones use "nen-chat", so the rows
		// alternate.
		if (stt % 2 != 0) {
			Bg.spriteName = string.Empty;
		} else {
			Bg.spriteName = "nen-chat";
		}

		SessionLb.text = session.ToString ();
		TimeLb.text = time;
		// FormatMoney with an empty name still adds a trailing space: 1500 gives "1,500 " and 0
		// gives "0 ".
		BetValueLb.text = AppUtils.FormatMoney(betValue, true, "");
		SetCard (resultNumber, resultType);
		NoteLb.text = note;
		WinValueLb.text = AppUtils.FormatMoney(winValue, true, "");
	}

	private void SetCard(int number, int cardType) {
		this.Number = number; // lưu số của lá bài để up dialo
		this.Type = cardType; // lưu chất của lá bài
		string cardIndex = null;
		string cardSuit = null;
		// Hiển thị số trên lá bài
		switch (number) {
		case 11:
			cardIndex = "J";
			break;
		case 12:
			cardIndex = "Q";
			break;
		case 13:
			cardIndex = "K";
			break;
		case 1:
			cardIndex = "A";
			break;
		default:
			cardIndex = number.ToString ();
			break;
		}

		//Nếu dữ liệu là kiểu int thì chuyển về string
		switch (cardType) {
		// Suit codes 0, 1 and 2 pick "co", "ro" and "bich"; any other value falls to "tep".
		case 0:
			cardSuit = "co";
			break;
		case 1:
			cardSuit = "ro";
			break;
		case 2:
			cardSuit = "bich";
			break;
		default:
			cardSuit = "tep";
			break;
		}

		this.ResultType.spriteName = cardSuit;
		this.ResultNumber.text = cardIndex;
	}
}
