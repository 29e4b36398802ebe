// Stand-in for NGUI's UISlider (the UI kit is not available here): keeps a 0..1 value, snapped to
// numberOfSteps when that is above 1, and runs onChange when the value changes.
using System.Collections.Generic;
using UnityEngine;

public class UISlider : MonoBehaviour
{
	public int numberOfSteps;
	public List<EventDelegate> onChange = new List<EventDelegate>();

	float raw;

	public float value
	{
		get
		{
			if (numberOfSteps > 1)
				return (float)System.Math.Round(raw * (numberOfSteps - 1)) / (numberOfSteps - 1);
			return raw;
		}
		set
		{
			float before = this.value;
			raw = Mathf.Clamp01(value);
			if (before != this.value)
				EventDelegate.Execute(onChange);
		}
	}

	// Nothing is drawn, so there is no thumb to move.
	public void ForceUpdate()
	{
	}
}
