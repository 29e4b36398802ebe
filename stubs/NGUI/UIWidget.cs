// Stand-in for NGUI's UIWidget, UILabel and UISprite (the UI kit is not available here): they keep
// their colour, size, text and sprite name; nothing is drawn.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color { get; set; } = Color.white;

	public int width { get; set; } = 100;


	// Nothing to fit here: the size stays what was set.
	public virtual void MakePixelPerfect()
	{
	}
}

public class UILabel : UIWidget
{
	public enum Effect
	{
		None,
		Shadow,
		Outline,
	}

	public string text { get; set; } = "";

	public Effect effectStyle { get; set; }
}

public class UISprite : UIWidget
{
	public string spriteName { get; set; }
}
