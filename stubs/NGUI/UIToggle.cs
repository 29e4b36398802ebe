// Stand-in for NGUI's UIToggle (the UI kit is not available here): keeps its state and runs
// onChange when it changes with notify.
using System.Collections.Generic;
using UnityEngine;

public class UIToggle : MonoBehaviour
{
	public List<EventDelegate> onChange = new List<EventDelegate>();

	bool state;

	public bool value
	{
		get { return state; }
		set { Set(value, true); }
	}

	public void Set(bool state, bool notify)
	{
		if (this.state == state)
			return;
		this.state = state;
		if (notify)
			EventDelegate.Execute(onChange);
	}
}
