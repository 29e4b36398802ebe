/*
 * On enable, sets the sibling UISprite to "_0004_xu" when IsGold is true and to "_0003_gem"
 * otherwise, skipping a missing sprite, an empty sprite name or one already set.
 */
using UnityEngine;

public class CointSprite : MonoBehaviour
{
	public bool IsGold;
	// Use this for initialization
	void OnEnable ()
	{
		UISprite ui_sp = GetComponent<UISprite>();
		if (this.IsGold)
		{
			if (ui_sp == null || string.IsNullOrEmpty(ui_sp.spriteName) || string.Compare(ui_sp.spriteName, "_0004_xu") == 0)
				return;

			ui_sp.spriteName = "_0004_xu";
		}
		else
		{
			if (ui_sp == null || string.IsNullOrEmpty(ui_sp.spriteName) || string.Compare(ui_sp.spriteName, "_0003_gem") == 0)
				return;

			ui_sp.spriteName = "_0003_gem";
		}
	}
}
