/*
 * Shows an emotion icon and, on click, passes its sprite name to the QuickChat delegate given to
 * Init, if one was set.
 */
using UnityEngine;

public class QuickChatEmotionItem : MonoBehaviour {

	public UISprite icon;

	QuickChat actionClick;
	string iconName;

	public void Init (string iconName, QuickChat action)
	{
		this.iconName = iconName;
		icon.spriteName = iconName;
		actionClick = action;
	}

	public void OnItemClick()
	{
		if (actionClick != null) {
			actionClick (iconName);
		}
	}
}
