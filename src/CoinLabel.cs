/*
 * On enable, rewrites the sibling UILabel's text by IsGold, turning "gold", "Gold" and "GOLD" into
 * "Xu" or "XU", or "zen", "Zen" and "ZEN" into "Gem" or "GEM"; a missing or empty label is
 * skipped.
 */
using UnityEngine;
using System.Text.RegularExpressions;

public class CoinLabel : MonoBehaviour {
	
	public bool IsGold;

    void OnEnable()
    {
        UILabel label = GetComponent<UILabel>();
        if (label == null || string.IsNullOrEmpty(label.text))
            return;
        label.text = this.ChangeText(label.text, this.IsGold);
    }

    string ChangeText(string text, bool IsGold)
    {
		if (IsGold)
		{
			text = Regex.Replace(text, "gold|Gold", "Xu");
			text = Regex.Replace(text, "GOLD", "Xu".ToUpper());
		}
		else
		{
			text = Regex.Replace(text, "zen|Zen", "Gem");
            text = Regex.Replace(text, "ZEN", "Gem".ToUpper());
        }

        return text;
    }

}
