// Stand-in for NGUI's TweenPosition, TweenScale and TweenColor (the UI kit is not available here):
// they move a transform's position or scale, or a widget's colour, from one value to another.
using UnityEngine;

public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;
	public bool worldSpace;

	public Vector3 value
	{
		get { return worldSpace ? transform.position : transform.localPosition; }
		set
		{
			if (worldSpace)
				transform.position = value;
			else
				transform.localPosition = value;
		}
	}

	protected override void OnUpdate(float f)
	{
		value = Vector3.Lerp(from, to, f);
	}

	public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
	{
		TweenPosition tween = Begin<TweenPosition>(go, duration);
		tween.from = tween.value;
		tween.to = pos;
		if (duration <= 0f)
			tween.Sample(1f);
		return tween;
	}
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one;
	public Vector3 to = Vector3.one;

	protected override void OnUpdate(float f)
	{
		transform.localScale = Vector3.Lerp(from, to, f);
	}
}

// Tints the UIWidget on the same object; without one it has nothing to change.
public class TweenColor : UITweener
{
	public Color from = Color.white;
	public Color to = Color.white;

	protected override void OnUpdate(float f)
	{
		UIWidget widget = GetComponent<UIWidget>();
		if (widget != null)
			widget.color = Color.Lerp(from, to, f);
	}

	public static TweenColor Begin(GameObject go, float duration, Color color)
	{
		TweenColor tween = Begin<TweenColor>(go, duration);
		UIWidget widget = go.GetComponent<UIWidget>();
		tween.from = widget != null ? widget.color : Color.white;
		tween.to = color;
		if (duration <= 0f)
			tween.Sample(1f);
		return tween;
	}
}
