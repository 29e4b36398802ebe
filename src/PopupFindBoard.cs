/*
 * Popup for finding boards by name. OK shows the loading indicator, requests the board list for
 * the current game, room and bet currency filtered by the typed name, then hides itself; Cancel
 * only hides it.
 */
using UnityEngine;

public class PopupFindBoard : MonoBehaviour {
	public UIInput inputBoardName;
	public UIButton btnOk;
	public UIButton btnCancel;

	void Awake()
	{
		if(btnOk != null)
			EventDelegate.Set(btnOk.onClick, delegate() {
				onOk();
			});

		if(btnCancel != null)
			EventDelegate.Set(btnCancel.onClick, delegate() {
				onCancel();
			});
	}

	void onOk()
	{	
		string name = inputBoardName.value;
		PopupLoading.Show (false);
		MessageSender.MBoardListRequest (GameController.CurrentGameId, 
		                                 GameController.CurrentRoomId,
		                                 GameController.TypeMoneyBet,
		                                 name);
		this.gameObject.SetActive(false);
	}

	void onCancel()
	{
		this.gameObject.SetActive(false);
	}
}
