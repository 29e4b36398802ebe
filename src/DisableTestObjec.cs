/*
 * On Awake, keeps this object active only when a Flag exists in the scene and its IsTest is true.
 */
using UnityEngine;

public class DisableTestObjec : MonoBehaviour
{
	private void Awake()
	{
		Flag flag = FindObjectOfType<Flag>();
		if(flag == null) {
			gameObject.SetActive(false);
			return;
		}
		Debug.Log("Is Test " + flag.IsTest);
		gameObject.SetActive(flag.IsTest);
	}
}
