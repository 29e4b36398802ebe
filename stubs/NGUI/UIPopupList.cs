// Stand-in for NGUI's UIPopupList (the UI kit is not available here): keeps its items and the
// selected value; the first item added to a list with no selection becomes the selection.
using System.Collections.Generic;
using UnityEngine;

public class UIPopupList : MonoBehaviour
{
	public List<string> items = new List<string>();
	public List<EventDelegate> onChange = new List<EventDelegate>();

	string selected;

	public string value
	{
		get { return selected; }
		set
		{
			if (selected == value)
				return;
			selected = value;
			EventDelegate.Execute(onChange);
		}
	}

	public void AddItem(string text)
	{
		items.Add(text);
		if (string.IsNullOrEmpty(selected))
			value = text;
	}

	public void Clear()
	{
		items.Clear();
	}
}
