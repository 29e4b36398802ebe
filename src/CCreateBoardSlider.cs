/*
 * A popup slider that snaps to a list of preset amounts. show makes one slider step per list
 * entry, each slider move maps the 0–1 position back to a list index, and accept passes the chosen
 * amount to the callback before hiding. Escape hides the popup without calling the callback.
 */
using System.Collections.Generic;
using UnityEngine;

public class CCreateBoardSlider : MonoBehaviour
{

	[HideInInspector]
	public long Value{get;set;}
	public UILabel lblValue;
	public UILabel lblMin, lblMax;
	public UISlider Slider;

    private int Step { get; set; }
    private List<int> ListData { get; set; }

	private SlderCallBack ActionWhenAccept { get; set; }


    private void Update()
    {
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            this.gameObject.SetActive(false);
        }
    }

	public void show(List<int> data, SlderCallBack callback) {
		ListData = data;

        Slider.numberOfSteps = data.Count;

		this.gameObject.SetActive(true);
		this.ActionWhenAccept = callback;
		// An empty list still shows the popup but skips the labels and the starting value.
		if (data.Count == 0)
			return;

        lblMin.text = AppUtils.FormatMoney(data[0],true);
        lblMax.text = AppUtils.FormatMoney(data[data.Count - 1],true);

        Value = data[0];
        Step = 0;
        Slider.value = 0f;
		Slider.ForceUpdate();

		onSliderChange();
	}

	public void onSliderChange() {
        // Lerp from 1 to the step count, truncated, minus one gives the index: with 5 entries, 0.5
        // gives 3 - 1 = 2 and 1.0 gives 4.
        Step = (int)(Mathf.Lerp(1,Slider.numberOfSteps, Slider.value)) - 1;

        Value = ListData[Step];
        lblValue.text = AppUtils.FormatMoney(Value, true);
    }

	public void onAcceptClick(){
		
		if(this.ActionWhenAccept != null)
			ActionWhenAccept(this.Value);
		
		this.gameObject.SetActive(false);
	}

	public void onCancelclick(){
	
		this.gameObject.SetActive(false);
	}
}
