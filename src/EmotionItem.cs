/*
 * Shows an emotion sprite and destroys its GameObject once the time given to Init runs out, 8
 * seconds by default; before Init, Update does nothing.
 */
using UnityEngine;

public class EmotionItem : MonoBehaviour {

	public UISprite icon;
	bool isInited = false;
	float timeShow;
	
	// Update is called once per frame
	void Update () {
		if (isInited) {
			timeShow -= Time.deltaTime;
			if (timeShow <= 0) {
				Destroy(gameObject);
			}
		}
	}

	public void Init (string iconName, float timeShow = 8f)
	{
		GetComponent<UISprite> ().spriteName = iconName; 
		this.timeShow = timeShow;
		isInited = true;
	}
}
