/*
 * Switches a button between a bright, outlined look and a greyed-out look, and turns the UIButton
 * on the same GameObject on or off to match; Awake always starts it enabled.
 */
using UnityEngine;

public class CButton : MonoBehaviour
{
    public UISprite Background;
    public UILabel lblTitle;

	// Use this for initialization
	void Awake () {
        setEnable(true);
	}

    /// <summary>
    /// Background and lblTitle must already be assigned when Awake runs, because Awake calls this
    /// method straight away.
    /// </summary>
    public void setEnable(bool enable)
    {
        if(enable)
        {
            Background.color = new Color32(255, 255, 255, 255);
            lblTitle.color = new Color32(0, 0, 0, 255);
            lblTitle.effectStyle = UILabel.Effect.Outline;
        }else
        {
            Background.color = new Color32(120, 120, 120, 255);
            lblTitle.color = new Color32(36, 36, 36, 255);
            lblTitle.effectStyle = UILabel.Effect.None;
        }
        gameObject.GetComponent<UIButton>().isEnabled = enable;
    }
}
