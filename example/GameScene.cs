using System;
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

	/// <summary>
	/// A fresh engine, the server stand-in listening, the prefabs registered and the scene built.
	/// beforeBuild runs before the scene is built (e.g. to set PlayerPrefs).
	/// </summary>
	public static void Start(Action beforeBuild = null)
	{
		Engine.Reset();
		PhotonNetwork.Reset();
		Facebook.Unity.FB.LogOut();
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
		Engine.Create<MiniGameManager>("MiniGameManager");
		Engine.Create<PushNotificationManager>("PushNotificationManager");
		Engine.Create<NotificationManager>("NotificationManager");
		Engine.Create<GameController>("GameController", null, gc =>
		{
			gc.PanelGeneral.GameItemObj = ResourcesPrefab("GameItem");
			foreach (MonoBehaviour panel in new MonoBehaviour[] { gc.PanelLogin, gc.PanelGeneral, gc.PanelBoardControl, gc.PanelListGame, gc.NotifyUpdatePhone })
				panel.gameObject.SetActive(false);
		});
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
		foreach (MonoBehaviour panel in new MonoBehaviour[] { gc.PanelLogin, gc.PanelGeneral, gc.PanelBoardControl, gc.PanelListGame })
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
}
