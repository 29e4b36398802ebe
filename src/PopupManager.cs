/*
 * Tracks open popups and stacks each newly shown popup's panels above every panel already open,
 * with depths starting above startDepth.
 */
using UnityEngine;
using System.Collections.Generic;


public class PopupManager : MonoBehaviour
{
	private static PopupManager _instance;

	public int startDepth = 1000;

	public List<PopupBase> activePopups = new List<PopupBase>();

	public static PopupManager instance
	{
		get
		{
			if (_instance == null)
				_instance = GameObject.FindObjectOfType<PopupManager>();
			
			return _instance;
		}
	}

	void Awake()
	{
		_instance = this;
	}

	public void ShowPopup(PopupBase popup)
	{
		//check duplicate
		if (activePopups.Exists(v => v == popup))
			return;

		//get last depth
		int lastDepth = startDepth;
		foreach (var item in activePopups)
		{
			foreach (var panel in item.panelsList)
			{
				if (panel.depth > lastDepth)
					lastDepth = panel.depth;
			}
		}

		//process popup panel's depth
		var startDepthPopup = popup.panelsList[0].depth;
		// Panels keep their offsets from the first panel. If open panels peak at depth 1005 and
		// the new popup's panels are 3 and 5, they become 1006 and 1008. panelsList must hold at
		// least one panel.
		for (int i = 0; i < popup.panelsList.Length; i++)
		{
			UIPanel panel = popup.panelsList[i];
			panel.depth = panel.depth - startDepthPopup + lastDepth + 1;
            panel.sortingOrder = panel.depth;
		}


		activePopups.Add(popup);
	}

	public void HidePopup(PopupBase popup)
	{
		activePopups.Remove(popup);
	}

	public void HideAllPopups()
	{
		// Counting down keeps the loop valid if Hide removes the popup from activePopups.
		for (int i = activePopups.Count - 1; i >= 0; i--)
			activePopups[i].Hide();
	}
}
