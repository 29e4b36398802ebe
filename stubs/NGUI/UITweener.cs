// Stand-in for NGUI's UITweener (the UI kit is not available here): while enabled, each frame
// moves its factor from 0 to 1 over duration and applies the value; at 1 it disables itself.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public float duration = 1f;

	float factor;

	// Applies the tweened value at factor f (0 = from, 1 = to).
	protected abstract void OnUpdate(float f);

	public void Sample(float f)
	{
		OnUpdate(Mathf.Clamp01(f));
	}

	void Update()
	{
		factor = duration > 0f ? Mathf.Clamp01(factor + Time.deltaTime / duration) : 1f;
		Sample(factor);
		if (factor >= 1f)
			enabled = false;
	}

	public void PlayForward()
	{
		enabled = true;
	}

	public void ResetToBeginning()
	{
		factor = 0f;
		Sample(0f);
	}

	// Gets or adds T on go and starts it from 0 over duration; with no duration it jumps to the end.
	protected static T Begin<T>(GameObject go, float duration) where T : UITweener
	{
		T tween = go.GetComponent<T>();
		if (tween == null)
			tween = go.AddComponent<T>();
		tween.duration = duration;
		tween.factor = 0f;
		tween.enabled = duration > 0f;
		return tween;
	}
}
