/*
 * Drives the board-list screen for one game. The player picks a currency and, optionally, a
 * minimum bet from a popup, and the panel asks the server for boards. The reply arrives through
 * ShowListBoard, which keeps a copy and passes it, possibly filtered, to PanelListBoard.
 * GameController holds the shared state (current game, room and currency): OnEnable and the click
 * handlers read it, and onChooseMoneyClick writes it. The hide-full-boards switch filters the
 * cached copy locally with CheckFull, so toggling it sends no request.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class PanelBoardControl : MonoBehaviour {
	public UIButton btnQuickPlay;
	public UIButton btnCreateBoard;
	public UIButton btnZen;
	public UIButton btnGold;
	public UILabel GameNameLb;
	public UILabel lblZen;
	public UILabel lblGold;
	public PanelListBoard panelListBoard;
	public UIPopupList PopupListBet;
	public GameCode GameId { get; set; }
	/// <summary>
	/// This is the first popup entry. ChangeSortMinBet maps it to -1, the value every request here
	/// uses for no minimum bet.
	/// </summary>
	public const string ALL = "Tất cả";
	/// <summary>
	/// Holds the last list the server sent, so the full-board filter can be reapplied without a new
	/// request.
	/// </summary>
	public List<CBoard> CacheListBoard = new List<CBoard>();
	public GameObject hideFullBoardBtn;
	public bool IsHideFullBoard = false;
	
	/// <summary>
	/// Handlers are attached once, in Awake. EventDelegate.Set replaces any delegate already on the
	/// button instead of adding another one.
	/// </summary>
	void Awake() {
		if (btnZen != null) {
			EventDelegate.Set(btnZen.onClick, delegate {
				this.onChooseMoneyClick(TypeMoney.Zen);
			});
		}
		if (btnGold != null) {
			EventDelegate.Set(btnGold.onClick, delegate {
				this.onChooseMoneyClick(TypeMoney.Gold);
			});
		}

		if (btnQuickPlay != null) {
			EventDelegate.Set(btnQuickPlay.onClick, delegate {
				this.onQuickPlayClick();
			});
		}
		if (btnCreateBoard != null) {
			EventDelegate.Set(btnCreateBoard.onClick, delegate {
				this.onCreateBoardClick();
			});
		}
	}

	void OnEnable () {
		// Both toggles are cleared first, so only the one matching the stored currency ends up on,
		// whatever state the panel was in when it was last hidden.
		btnGold.GetComponent<UIToggle>().Set(false, true);
		btnZen.GetComponent<UIToggle>().Set(false, true);

		TypeMoney typeMoney = GameController.TypeMoneyBet;
		if (typeMoney == TypeMoney.Gold) {
			btnGold.GetComponent<UIToggle>().Set(true, true);
		} else {
			btnZen.GetComponent<UIToggle>().Set(true, true);
		}

		lblZen.text = AppUtils.FormatMoney(Mine.Zen, true, string.Empty, string.Empty);
		lblGold.text = AppUtils.FormatMoney(Mine.Gold, true, string.Empty, string.Empty);

		// The bet list is rebuilt on every enable because the bet steps come from BoardConfig for
		// the current currency.
		PopupListBet.Clear();
		PopupListBet.AddItem(ALL);
		List<int> listBets = BoardConfig.Get(GameController.TypeMoneyBet);
		for (int i = 0; i < listBets.Count; i++) {
			PopupListBet.AddItem(AppUtils.FormatMoney(listBets[i], true, string.Empty, string.Empty));
		}

		// IsHideFullBoard survives disable and enable, so the switch visuals are re-synced to it
		// here.
		UpdateHideFullBoard();

		PopupLoading.Show(false);
		// A request is sent only while Photon is connected; the reply is handled by ShowListBoard.
		if (PhotonNetwork.connected) {
			MessageSender.MBoardListRequest(GameController.CurrentGameId, GameController.CurrentRoomId, GameController.TypeMoneyBet, string.Empty, -1);
		}
	}

	public void SetGameCode(GameCode code, string name) {
		GameId = code;
		GameNameLb.text = (string.IsNullOrEmpty(name)) ? AppUtils.GetGameName(code) : name;
	}
	public void ShowListBoard(List<CBoard> listBoards) {
		// The list is copied so later changes to the caller's list do not alter the cache.
		CacheListBoard = new List<CBoard>(listBoards);
		List<CBoard> newListBoard = CacheListBoard;
		if (IsHideFullBoard) {
			newListBoard = CacheListBoard.FindAll(v =>  {
				return !CheckFull(GameController.CurrentGameId, v.NumPlayer, v.BoardType);
			});
		}
		panelListBoard.Show(newListBoard);
	}

	/// <summary>
	/// The currency is stored in GameController so that OnEnable restores it next time. The bet
	/// list is then rebuilt for the new currency, and boards are requested with no minimum.
	/// </summary>
	public void onChooseMoneyClick(TypeMoney moneyCode) {
		GameController.TypeMoneyBet = moneyCode;

		PopupListBet.Clear();
		PopupListBet.AddItem(ALL);
		List<int> listBets = BoardConfig.Get(GameController.TypeMoneyBet);
		for (int i = 0; i < listBets.Count; i++) {
			PopupListBet.AddItem(AppUtils.FormatMoney(listBets[i], true, string.Empty, string.Empty));
		}

		PopupLoading.Show(false);
		MessageSender.MBoardListRequest(GameController.CurrentGameId, GameController.CurrentRoomId, moneyCode, string.Empty, -1);
	}
	
	public void onCreateBoardClick() {
		PopupCreateBoard.Show(true);
	}

	public void onQuickPlayClick() {
		MessageSender.MQuickPlay();
	}
	
	public void onRefresh () {
		PopupLoading.Show(false);
		MessageSender.MBoardListRequest(GameController.CurrentGameId, GameController.CurrentRoomId, GameController.TypeMoneyBet, string.Empty, -1);
	}

	public void ChangeSortMinBet() {
		PopupLoading.Show(true);

		// Popup entries are formatted money, so commas are stripped before parsing; for example
		// "1,000" becomes 1000. The ALL entry becomes -1.
		var minBet = PopupListBet.value.Equals(ALL) ? -1 : int.Parse(System.Text.RegularExpressions.Regex.Replace(PopupListBet.value, @"\,", string.Empty));
		MessageSender.MBoardListRequest(GameController.CurrentGameId, GameController.CurrentRoomId, GameController.TypeMoneyBet, string.Empty, minBet);
	}

	public void OnHideFullBoards() {
		// The flag is flipped, and then the cached list is shown filtered or whole; no server
		// request is made.
		IsHideFullBoard = !IsHideFullBoard;
		if (IsHideFullBoard) {
			List<CBoard> newListBoard = CacheListBoard.FindAll(x =>  {
				return !CheckFull(GameController.CurrentGameId, x.NumPlayer, x.BoardType);		
			});
			panelListBoard.Show(newListBoard);
		} else {
			panelListBoard.Show(CacheListBoard);
		}

		UpdateHideFullBoard();
	}
	void UpdateHideFullBoard() {
		// The switch knob is tweened to x=23 when full boards are hidden and to x=-23 otherwise,
		// with one of two colors, over 0.2 seconds.
		Vector3 toPos = IsHideFullBoard ? new Vector3(23, 0, 0) : new Vector3(-23, 0, 0);
		Color toColor = IsHideFullBoard ? NGUIText.ParseColor("15B600FF") : NGUIText.ParseColor("EA0000FF"); 

		TweenPosition.Begin(hideFullBoardBtn, 0.2f, toPos);
		TweenColor.Begin(hideFullBoardBtn, 0.2f, toColor);
	}
	/// <summary>
	/// A board is full once its player count reaches the seat limit. The limit is 2 for
	/// TypeBoard.HAI_NGUOI boards and a per-game value otherwise; for example, a POKER board with 9
	/// players is full and one with 8 is not. Game codes without a case keep a minimum of 0, so
	/// every such board counts as full and is hidden by the filter.
	/// </summary>
	public bool CheckFull(GameCode code, int num_player, TypeBoard typeBoard) {
		int minimum = 0;
		if (typeBoard == TypeBoard.HAI_NGUOI) {
			minimum = 2;
		} else {
			switch (code) {
				case GameCode.BA_CAY:
					minimum = 6;
				break;
				case GameCode.TIEN_LEN_MIEN_NAM:
				case GameCode.PHOM:
					minimum = 4;
				break;
				case GameCode.SAM:
					minimum = 5;
				break;
				case GameCode.XOC_DIA:
					minimum = 11;
				break;
				case GameCode.POKER:
					minimum = 9;
				break;
			}
		}
		return num_player >= minimum;
	}
}
