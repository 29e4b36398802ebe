// Stand-in for NGUI's UIButton (the UI kit is not available here): keeps its state, and OnClick
// (called by the host or a test for a tap) runs onClick when the button can be pressed.
using System.Collections.Generic;
using UnityEngine;

public class UIButton : MonoBehaviour
{
	public List<EventDelegate> onClick = new List<EventDelegate>();

	bool isEnabledValue = true;

	public bool isEnabled
	{
		get { return isEnabledValue && enabled; }
		set { isEnabledValue = value; }
	}

	public Color defaultColor { get; set; } = Color.white;

	public string normalSprite { get; set; }

	public void OnClick()
	{
		if (isEnabled && gameObject.activeInHierarchy)
			EventDelegate.Execute(onClick);
	}
}
