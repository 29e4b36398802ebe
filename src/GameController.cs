using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Scene singleton holding the screens, the session state shared by the panels, and the popup
/// factory. The game starts on the login screen.
/// </summary>
public class GameController : MonoBehaviour
{
	public static GameController Instance;

	public PanelLogin PanelLogin;
	public PanelRegister PanelRegister;
	public PanelTop PanelTop;
	public PanelGeneral PanelGeneral;
	public PanelBoardControl PanelBoardControl;
	public PanelListGame PanelListGame;
	public NotifyUpdatePhone NotifyUpdatePhone;

	public string Hotline = "1900 6868";
	public bool IsHidePhoneNumber = false;
	public string Version = "1.0";
	public int CountMail = 0;

	public static bool CANT_GIFT = false;
	public static bool IsLogin { get; set; }
	public static bool IsLogout { get; set; }
	public static LoginType LoginType { get; set; }
	public static ScreenCode CurrentScreen { get; set; }
	public static GameCode CurrentGameId { get; set; }
	public static RoomType CurrentRoomId { get; set; }
	public static TypeMoney TypeMoneyBet { get; set; }
	public static BaseBoardController CurrentBoard { get; set; }
	public static List<CGame> ListGames = new List<CGame>();

	void Awake()
	{
		Instance = this;
	}

	void Start()
	{
		setScreen(ScreenCode.LOGIN);
	}

	/// <summary>
	/// Shows the panel of a screen and hides the others.
	/// </summary>
	public void setScreen(ScreenCode screen, object param = null)
	{
		CurrentScreen = screen;
		PanelLogin.gameObject.SetActive(false);
		PanelRegister.gameObject.SetActive(false);
		PanelGeneral.gameObject.SetActive(false);
		PanelBoardControl.gameObject.SetActive(false);
		PanelListGame.gameObject.SetActive(false);
		switch (screen)
		{
			case ScreenCode.LOGIN:
				PanelLogin.show();
				break;
			case ScreenCode.LOBBY:
				PanelGeneral.show();
				PanelGeneral.showListGame();
				if (CountMail > 0)
					PanelGeneral.showMark(CountMail);
				break;
			case ScreenCode.LIST_BOARD:
				PanelBoardControl.gameObject.SetActive(true);
				break;
			case ScreenCode.LIST_MINI_GAMES:
				PanelListGame.gameObject.SetActive(true);
				PanelListGame.showMiniGame();
				break;
			case ScreenCode.REGISTER:
				PanelRegister.gameObject.SetActive(true);
				break;
		}
	}

	/// <summary>
	/// Instantiates the popup prefab registered under "Popups/" + name, under this object.
	/// </summary>
	public static GameObject CreatePopup(string name)
	{
		GameObject prefab = Resources.Load("Popups/" + name) as GameObject;
		GameObject popup = NGUITools.AddChild(Instance.gameObject, prefab);
		popup.SetActive(true);
		return popup;
	}

	public static void RunCoroutine(IEnumerator routine)
	{
		Instance.StartCoroutine(routine);
	}

	public static string getDeviceOs()
	{
		return PlatformCode.ANDROID.ToString();
	}

	/// <summary>
	/// Refreshes the reminder to add a phone number.
	/// </summary>
	public void OnUpdatePhoneNumber()
	{
		NotifyUpdatePhone.CheckUpdatePhone();
	}
}
