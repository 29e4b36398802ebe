// Stand-in for NGUI's UIInput (the UI kit is not available here): keeps the typed text.
using UnityEngine;

public class UIInput : MonoBehaviour
{
	public string value { get; set; } = "";
}
