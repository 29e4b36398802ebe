/*
 * Shows the network round-trip time in lblRTT each frame while connected. Clicking toggles it, and
 * while disconnected the label keeps its last value.
 */
using UnityEngine;

public class Stat : MonoBehaviour {
	public UILabel lblFPS;
	public UILabel lblRTT;

	private bool ShowRTT { get; set; }

	void Start()
	{
		ShowRTT = true;
		lblRTT.text = "";
	}

	void Update() 
	{
		if (!PhotonNetwork.connected || !ShowRTT)
		{
			return;
		}
		
		lblRTT.text = PhotonNetwork.networkingPeer.RoundTripTime + "";
	}

	public void onRttClick()
	{
		ShowRTT =!ShowRTT;
		if (!ShowRTT) {
			lblRTT.text = "";
		}
	}
}
