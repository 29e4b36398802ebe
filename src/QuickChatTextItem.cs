/*
 * Shows a quick-chat line and, on click, passes that text to the QuickChat delegate set by Init,
 * if one was set.
 */
using UnityEngine;

public class QuickChatTextItem : MonoBehaviour {

	public QuickChat action;
	public UILabel contentText;

	string content;

	public void Init(string text, QuickChat click)
	{
		content = text;
		contentText.text = content;
		action = click;
	}

	public void OnItemClick ()
	{
		if (action != null) {
			action (content);
		}
	}
}
