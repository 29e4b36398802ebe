/*
 * A popup slider over a continuous money range. show turns a starting amount into a 0–1 slider
 * position. onSliderChange maps that position back to an amount rounded through
 * Utils.getApproximateNumber. Accept and cancel each fire their own callback before or after
 * hiding, and Escape hides without firing either.
 */
using UnityEngine;

public class CSlider : MonoBehaviour
{
	
	[HideInInspector]
	public long Value{get;set;}
	public UILabel lblValue;
	public UISlider Slider;

	private long Min { get; set; }
	private long Max { get; set; }
    private int Step { get; set; }

	private SlderCallBack ActionWhenAccept { get; set; }
	
	private System.Action CallBack;


    private void Update()
    {
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            this.gameObject.SetActive(false);
        }
    }
	public void show(long min, long max, long value, SlderCallBack callback) {
		this.gameObject.SetActive(true);
		this.Min = min;
		this.Max = max;
		this.ActionWhenAccept = callback;

        Value = Utils.getApproximateNumber(value, 100);

        if (Max != Min)
        {
            // Casting the difference to float before dividing keeps the fraction: min 1000, max
            // 5000 and value 2000 give 0.25. Equal bounds would divide by zero, so the slider is
            // pinned to the end instead.
            Slider.value = (float)(Value - Min) / (Max - Min);
        } else {
			Slider.value = 1f;
		}
		onSliderChange();
	}

	public void setCallBack (System.Action callback) {
		this.CallBack = callback;
	}

	public void onSliderChange() {
        // The reverse of the mapping in show: position 0.25 over 1000–5000 gives 2000 before
        // rounding.
        float value = Min + Slider.value * (Max - Min);

        Value = Utils.getApproximateNumber((long)value, 100);

        lblValue.text = AppUtils.FormatMoney(Value, true);
    }

	public void onAcceptClick(){
		
		if(this.ActionWhenAccept != null)
			ActionWhenAccept(this.Value);
		
		this.gameObject.SetActive(false);
	}

	public void onCancelclick(){
	
		this.gameObject.SetActive(false);

		if (this.CallBack != null) {
			this.CallBack();
		}
	}
}
