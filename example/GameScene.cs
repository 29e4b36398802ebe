using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Does what Unity does when it loads the game's scene: builds the scene objects that the scripts
/// expect, registers the prefabs they load by name, and starts the game-server stand-in where
/// NetworkManager connects by default. The tests build their scene through the same code.
/// </summary>
public static class GameScene
{
	public const string ServerAddress = "127.0.0.1";
	public const int ServerPort = 5055;

	public static GameServer Server;
	public static GameObject Prefabs;
	public static UpDownRanking Ranking;
	public static PopupSetCard SetCard;

	/// <summary>
	/// A fresh engine, the server stand-in listening, the prefabs registered and the scene built.
	/// beforeBuild runs before the scene is built (e.g. to set PlayerPrefs).
	/// </summary>
	public static void Start(Action beforeBuild = null)
	{
		Engine.Reset();
		PhotonNetwork.Reset();
		Facebook.Unity.FB.LogOut();
		// The session flags that outlive a scene reload start cleared, as in a new process.
		GameController.IsLogout = false;
		NetworkController.isLoggedByAnother = false;
		Area730.Notifications.AndroidNotifications.Scheduled.Clear();
		Area730.Notifications.AndroidNotifications.Cancelled.Clear();
		Server = new GameServer(ServerAddress, ServerPort);
		Server.Start();
		Prefabs = new GameObject("Prefabs");
		Prefabs.SetActive(false);
		UnityEngine.Object.DontDestroyOnLoad(Prefabs);
		RegisterPrefabs();
		if (beforeBuild != null)
			beforeBuild();
		Engine.SceneBuilder = Build;
		Build();
	}

	static void RegisterPrefabs()
	{
		Prefab<GameItem>("GameItem");
		Prefab<GameItem>("GMiniInBoard");
		Prefab<BoardItem>("LineBoardItem");
		Popup<PopupToast>("PopupToast");
		Popup<PopupLoading>("PopupLoading");
		Popup<PopupConfirm>("PopupConfirm");
		Popup<JackpotWinEffect>("PopupWinJackpotEffect");
		Prefab<RankingItem>("RankingItem");
		Prefab<DetailItem>("DetailItem");
		Popup<PopupEvent>("PopupEvent");
		Popup<PopupGift>("PopupGift");
		Popup<PopupCreateBoard>("PopupCreateBoard");
	}

	public static T Prefab<T>(string path, Action<T> setup = null) where T : Component
	{
		T template = Engine.Create<T>(path, Prefabs, setup);
		Engine.RegisterPrefab(path, template.gameObject);
		return template;
	}

	public static T Popup<T>(string name, Action<T> setup = null) where T : PopupBase
	{
		return Prefab<T>("Popups/" + name, p =>
		{
			p.panelsList = new[] { p.gameObject.AddComponent<UIPanel>() };
			if (setup != null)
				setup(p);
		});
	}

	/// <summary>
	/// The scene: built at the start and again by SceneManager.LoadScene.
	/// </summary>
	public static void Build()
	{
		Engine.Create<MainApplication>("MainApplication");
		Engine.Create<PopupManager>("PopupManager");
		Engine.Create<AudioListener>("Main Camera");
		Engine.Create<SoundController>("SoundController", null, s => s.CoinFalling = new AudioClip { name = "CoinFalling" });
		Engine.Create<NetworkController>("NetworkController");
		Engine.Create<NetworkManager>("NetworkManager");
		TaiXiuBoardUI(Engine.Create<MiniGameManager>("MiniGameManager", null, m => SlotMachineUI(m.SlotMachineBoard)).TaiXiuBoard);
		Engine.Create<GeneralBoardController>("GeneralBoardController");
		Engine.Create<PushNotificationManager>("PushNotificationManager");
		Engine.Create<NotificationManager>("NotificationManager");
		// The Up/Down ranking and the test card panel wait hidden until they are opened.
		Ranking = Engine.Create<UpDownRanking>("UpDownRanking", null, r =>
		{
			r.RankingItemPrefab = ResourcesPrefab("RankingItem");
			r.gameObject.SetActive(false);
		});
		SetCard = Engine.Create<PopupSetCard>("PopupSetCard", null, p =>
		{
			p.DetailItem = ResourcesPrefab("DetailItem");
			p.gameObject.SetActive(false);
		});
		Engine.Create<PanelListMiniInGame>("PanelListMiniInGame", null, MiniGamesInBoard);
		Engine.Create<GameController>("GameController", null, gc =>
		{
			gc.PanelGeneral.GameItemObj = ResourcesPrefab("GameItem");
			EventDelegate.Set(gc.PanelLogin.btnQuickLogin.onClick, gc.PanelLogin.onQuickLoginClick);
			EventDelegate.Set(gc.PanelRegister.btnRegister.onClick, gc.PanelRegister.onRegisterClick);
			// Lobby: the mail mark with its count, the bonus light and the chat popup start hidden.
			Engine.Create<UILabel>("Count", gc.PanelGeneral.MarkNewMail.gameObject);
			foreach (Component hidden in new Component[] { gc.PanelGeneral.MarkNewMail, gc.PanelGeneral.LightEffect.transform, gc.PanelGeneral.chatPopup })
				hidden.gameObject.SetActive(false);
			// Board list: Zen/Gold toggles, the list's clipping panel, and the find-board popup (hidden).
			PanelBoardControl boards = gc.PanelBoardControl;
			boards.btnZen.gameObject.AddComponent<UIToggle>();
			boards.btnGold.gameObject.AddComponent<UIToggle>();
			boards.panelListBoard.scrollView.gameObject.AddComponent<UIPanel>();
			Engine.Create<PopupFindBoard>("PopupFindBoard", boards.gameObject).gameObject.SetActive(false);
			foreach (MonoBehaviour panel in new MonoBehaviour[] { gc.PanelLogin, gc.PanelRegister, gc.PanelGeneral, gc.PanelBoardControl, gc.PanelListGame, gc.NotifyUpdatePhone })
				panel.gameObject.SetActive(false);
		});
	}

	/// <summary>
	/// The Tai Xiu board's UI: TaiXiuManager with its detail and history panels (hidden), the strip
	/// of rounds (PhiensManager), and the hidden templates that their lists copy.
	/// </summary>
	static void TaiXiuBoardUI(TaiXiuBoardController board)
	{
		TaiXiuManager ui = Engine.Create<TaiXiuManager>("TaiXiuManager", board.gameObject, tm =>
		{
			HistoryPlayerTX history = tm.historyPlayerGrp;
			history.listItemHistory = new List<itemHistoryPlayer>();
			history.itemHistory = Template<itemHistoryPlayer>(history.itemHistory);
			tm.chiTietPhien.itemChiTiet = Template<ItemChiTietPhien>(tm.chiTietPhien.itemChiTiet);
			tm.chiTietPhien.infoPhien.gameObject.AddComponent<UISprite>();
			tm.txPlusMoney.gameObject.SetActive(false);
			history.gameObject.SetActive(false);
			tm.chiTietPhien.gameObject.SetActive(false);
		});
		UnityEngine.Object.Destroy(board.historyPlayerTx.gameObject);
		board.historyPlayerTx = ui.historyPlayerGrp;
		Engine.Create<PhiensManager>("PhiensManager", ui.gameObject, pm =>
		{
			pm.Item.AddComponent<itemResultPhien>();
			pm.Item.AddComponent<UIButton>();
			pm.Item.AddComponent<TweenScale>();
			pm.Item.SetActive(false);
		});
	}

	/// <summary>
	/// A hidden list-item template carrying T, in place of the empty object standing for it.
	/// </summary>
	static GameObject Template<T>(GameObject empty) where T : Component
	{
		T item = Engine.Create<T>(empty.name, empty.transform.parent.gameObject);
		UnityEngine.Object.Destroy(empty);
		item.gameObject.SetActive(false);
		return item.gameObject;
	}

	// The mini-game list that a card board opens (the boards are not part of this program): its
	// background grows from nothing when it opens.
	static void MiniGamesInBoard(PanelListMiniInGame panel)
	{
		TweenScale grow = panel.Background.gameObject.AddComponent<TweenScale>();
		grow.from = Vector3.zero;
		grow.enabled = false;
	}

	static GameObject ResourcesPrefab(string path)
	{
		return Resources.Load(path) as GameObject;
	}

	/// <summary>
	/// What the screen shows: the active panels and their labels.
	/// </summary>
	public static string Describe()
	{
		GameController gc = GameController.Instance;
		string text = "Screen: " + GameController.CurrentScreen + "\n";
		foreach (MonoBehaviour panel in new MonoBehaviour[] { gc.PanelLogin, gc.PanelRegister, gc.PanelGeneral, gc.PanelBoardControl, gc.PanelListGame })
		{
			if (!panel.gameObject.activeInHierarchy)
				continue;
			text += "  " + panel.GetType().Name + ":\n";
			foreach (UILabel label in panel.GetComponentsInChildren<UILabel>())
				if (!string.IsNullOrEmpty(label.text))
					text += "    " + label.name + " = " + label.text + "\n";
		}
		foreach (PopupBase popup in UnityEngine.Object.FindObjectsOfType<PopupBase>())
			text += "  Popup " + popup.GetType().Name + ": " + string.Join(" | ", popup.GetComponentsInChildren<UILabel>().Select(l => l.text)) + "\n";
		return text;
	}

	/// <summary>
	/// The slot machine's parts that its fields alone do not give: the panel and the widgets that
	/// it finds on its own objects, the auto-play choices, the bonus board with its boxes, the
	/// templates it copies (reel tile, history row, "+money" text, ranking row), the lever's tween
	/// and its side panels, closed.
	/// </summary>
	static void SlotMachineUI(SlotMachine s)
	{
		s.gameObject.AddComponent<UIPanel>();
		s.listLine = new List<Line>();
		s.listItemHistory = new List<itemHistory>();
		s.btSpin.gameObject.AddComponent<UILabel>();
		s.lanesLabel.gameObject.AddComponent<UIInput>();
		s.lanesLabel.gameObject.AddComponent<BoxCollider>();
		s.sprTypeMoney.gameObject.AddComponent<UIButton>();
		foreach (UIButton button in new[] { s.btPlusLine, s.btMinusLine, s.btPlusBet, s.btMinusBet })
			button.gameObject.AddComponent<UIToggle>();
		s.btSelectAutos = new[] { "Auto25", "Auto50", "Auto100", "Auto200", "AutoBonus" }
			.Select(name => Engine.Create<UIToggle>(name, s.gameObject).gameObject.AddComponent<UIButton>()).ToArray();
		UnityEngine.Object.Destroy(s.objMiniSlotMachine);
		s.objMiniSlotMachine = Engine.Create<MiniSlotMachineManager>("MiniSlotMachine", s.gameObject, m =>
			m.boxes = Enumerable.Range(0, 9).Select(i => Engine.Create<UILabel>("box" + i, m.gameObject)).ToArray()).gameObject;
		UISprite symbol = Engine.Create<UISprite>("Tile", Prefabs);
		Tile tile = symbol.gameObject.AddComponent<Tile>();
		tile.sprite = symbol;
		tile.choice = new GameObject("choice");
		tile.choice.transform.SetParent(tile.transform);
		s.cellItemPrefab = tile.gameObject;
		s.itemHistory = Engine.Create<itemHistory>("itemHistory", Prefabs, row => row.gameObject.AddComponent<UISprite>()).gameObject;
		s.historyJackPot.itemJackPot = s.itemHistory;
		s.itemPlusMoney = Engine.Create<UILabel>("textPlusMoney", Prefabs).gameObject;
		s.slotRanking.itemRank = Engine.Create<RankingItem>("RankingItem", Prefabs).gameObject;
		s.dragBtRoll.gameObject.AddComponent<TweenPosition>().enabled = false;
		foreach (GameObject panel in new[] { s.history, s.slotRanking.gameObject, s.historyJackPot.gameObject })
			panel.SetActive(false);
	}
}
