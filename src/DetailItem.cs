/*
 * One row of chosen cards: a user name label, and a content label of comma-separated card names
 * that addCardName appends to and deleteOneCard trims from the end.
 */
using UnityEngine;

public class DetailItem : MonoBehaviour {

	[HideInInspector]
	public string UserName;
	public UILabel lbUserName;
	public UILabel lbContent;

	public void setName(string name) {
		lbUserName.text = name;
	}

	public void addCardName(string card, bool is_new = false)
	{
		if (is_new)
		{
			lbContent.text += card;
		}
		else
		{
			lbContent.text += "," + card;
		}
	}

	/// <summary>
	/// Drops the text after the last comma, so "5Co,7Ro" becomes "5Co"; with no comma, which means
	/// one card or none, the label is cleared.
	/// </summary>
	public void deleteOneCard()
	{
		string current_value = lbContent.text;
		int comma_index = current_value.LastIndexOf(',');
		if (comma_index > 0)
		{
			lbContent.text = current_value.Substring(0, comma_index);
		}
		else
		{
			lbContent.text = string.Empty;
		}
	}

	public void deleteAllCard()
	{
		lbContent.text = string.Empty;
	}
}
