// Stand-in for NGUI's UIPanel and UIScrollView (the UI kit is not available here): the panel keeps
// its depth, sorting order and clip offset; the scroll view finds its panel and does not scroll.
using UnityEngine;

public class UIPanel : MonoBehaviour
{
	public int depth { get; set; }

	public int sortingOrder { get; set; }

	public Vector2 clipOffset { get; set; }
}

public class UIScrollView : MonoBehaviour
{
	public UIPanel panel { get { return GetComponent<UIPanel>(); } }

	public void ResetPosition()
	{
	}
}
