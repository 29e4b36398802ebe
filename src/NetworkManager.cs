/*
 * Wraps the Photon connection flow. Connect reaches the master server, OnConnectedToMaster moves
 * on to the lobby, and OnJoinedLobby joins or creates the room named lobby. Each Photon callback
 * logs and forwards to an optional public delegate. A failed room join sets forceCreateRoom, which
 * turns the next lobby join into a call to onPhotonRandomJoinFailed. A disconnect leads to a
 * logged-elsewhere notice, a logout reload or a NetworkController reconnect. OnOperationResponse
 * routes server responses to MiniGameManager or MessageParser by operation code.
 */
using System;
using ExitGames.Client.Photon;
using UnityEngine;
using UnityEngine.SceneManagement;

public class NetworkManager : Photon.PunBehaviour {
	public enum SERVER_ADDRESS : int
	{
		LOCALHOST,
		GEM_TOP,
		GEM_TOP_2,
		TEST
	}

	public SERVER_ADDRESS ServerSelection;

    public static NetworkManager Instance;

    public static bool responseDebug = true;

    /// <summary>
    /// Picks the master host from ServerSelection; LOCALHOST and any unlisted value fall back to
    /// the loopback address.
    /// </summary>
    private string _masterIP
    {
        get
        {
            switch (ServerSelection)
            {
                case SERVER_ADDRESS.GEM_TOP:
                    return "x1.game-host.example";
                case SERVER_ADDRESS.GEM_TOP_2:
                    return "backup.game-host.example";
                case SERVER_ADDRESS.TEST:
                    return "203.0.113.9";
                default:
                    return "127.0.0.1";
            }
        }
    }

    /// <summary>
    /// The same port is used for every ServerSelection choice.
    /// </summary>
    private int _masterPort = 5055;

	/// <summary>
	/// Nothing in this class assigns Protocol, so SwitchToProtocol receives the enum's zero value.
	/// </summary>
	private ConnectionProtocol Protocol;

    [SerializeField]
	private string _gameVersion = "1";
	/// <summary>
	/// Connect sets this flag and a disconnect clears it. OnConnectedToMaster only goes on to the
	/// lobby while it is true.
	/// </summary>
	private bool isConnecting;

    /// <summary>
    /// Every new instance overwrites Instance, so the last one to wake wins, unlike
    /// NetworkController, which keeps the first.
    /// </summary>
    void Awake()
    {
        Instance = this;
        PhotonNetwork.automaticallySyncScene = false;
    }

    public System.Action<string> onCustomAuthenticationFailed;
    public Action onJoinedRoom;
    public Action<PhotonPlayer> onPhotonPlayerConnected, onPhotonPlayerDisconnected;
    public Action<object[]> onPhotonRandomJoinFailed;

    /// <summary>
    /// When already connected, only the lobby step is repeated. Otherwise it clears custom
    /// authentication, switches protocol and connects to the master, and OnConnectedToMaster
    /// continues the chain from there.
    /// </summary>
    public void Connect()
    {
		isConnecting = true;

        // #logic check connection
        if (PhotonNetwork.connected)
        {
            LogFeedback("Joining Room...");
            PhotonNetwork.JoinLobby();

        }
		else
		{
			LogFeedback("Connecting...");
			PhotonNetwork.AuthValues = new AuthenticationValues { AuthType = CustomAuthenticationType.None };
			PhotonNetwork.SwitchToProtocol(Protocol);

			PhotonNetwork.ConnectToMaster(_masterIP, _masterPort, string.Empty, _gameVersion);  
        }
    }

    public static void LogFeedback(string message)
    {
        Debug.Log(message);
    }

    #region Override photon callback

    /// <summary>
    /// Subscribers get the debug message after the base handler has run.
    /// </summary>
    public override void OnCustomAuthenticationFailed(string debugMessage)
    {
        LogFeedback("<Color=Red>OnCustomAuthenticationFailed</Color>: " + debugMessage);
        base.OnCustomAuthenticationFailed(debugMessage);
        if (onCustomAuthenticationFailed != null)
        {
            onCustomAuthenticationFailed(debugMessage);
        }
    }

    public override void OnConnectedToMaster()
    {
        LogFeedback("OnConnectedToMaster:"+PhotonNetwork.networkingPeer.MasterServerAddress);
		if (isConnecting)
		{
			LogFeedback("OnConnectedToMaster: Next -> try to Join Random Room");
            LogFeedback("DemoAnimator/Launcher: OnConnectedToMaster() was called by PUN. Now this client is connected and could join a room.\n Calling: PhotonNetwork.JoinRandomRoom(); Operation will fail if no room found");
			PhotonNetwork.JoinLobby();
		}
	}

    /// <summary>
    /// forceCreateRoom is used up here. When it is set, onPhotonRandomJoinFailed receives an empty
    /// array instead of a code and message, the flag is cleared and no room join is tried.
    /// Otherwise the client joins or creates the room named lobby; MaxPlayers 0 means Photon sets
    /// no player limit.
    /// </summary>
    public override void OnJoinedLobby()
	{
		LogFeedback("OnJoinedLobby");
        if(forceCreateRoom)
        {
            if (onPhotonRandomJoinFailed != null)
            {
                onPhotonRandomJoinFailed(new object[0]);
            }
            forceCreateRoom = false;
            return;
        }
        base.OnJoinedLobby();
        PhotonNetwork.JoinOrCreateRoom("lobby", new RoomOptions() { MaxPlayers = 0 }, null);
    }
    
    bool forceCreateRoom = false;
    
    /// <summary>
    /// onJoinedRoom runs before the base handler; NetworkController.Connect installs its callback
    /// here to start the login.
    /// </summary>
    public override void OnJoinedRoom()
    {
        LogFeedback("<Color=Green>OnJoinedRoom</Color> with name " + PhotonNetwork.room.name + " and have " + PhotonNetwork.room.playerCount + " Player(s)");
        if (onJoinedRoom != null)
        {
            onJoinedRoom();
        }
        base.OnJoinedRoom();
    }

    public override void OnPhotonPlayerConnected(PhotonPlayer newPlayer)
    {
        LogFeedback("<Color=Green>OnPhotonPlayerConnected</Color>");
        if (onPhotonPlayerConnected != null)
        {
            onPhotonPlayerConnected(newPlayer);
        }
        base.OnPhotonPlayerConnected(newPlayer);
    }

    public override void OnPhotonPlayerDisconnected(PhotonPlayer otherPlayer)
    {
        LogFeedback("<Color=Red>OnPhotonPlayerDisconnected</Color>");
        if (onPhotonPlayerDisconnected != null)
        {
            onPhotonPlayerDisconnected(otherPlayer);
        }
        base.OnPhotonPlayerDisconnected(otherPlayer);
    }

    public override void OnPhotonRandomJoinFailed(object[] codeAndMsg)
    {
		LogFeedback("<Color=Red>OnPhotonRandomJoinFailed</Color>: Next -> Create a new Room");

        if (onPhotonRandomJoinFailed != null)
        {
            onPhotonRandomJoinFailed(codeAndMsg);
        }
		base.OnPhotonRandomJoinFailed(codeAndMsg);
    }

    /// <summary>
    /// Only marks forceCreateRoom; the switch away from joining happens on the next OnJoinedLobby.
    /// </summary>
    public override void OnPhotonJoinRoomFailed(object[] codeAndMsg)
    {
        LogFeedback("<Color=Red>OnPhotonJoinRoomFailed</Color>");
        forceCreateRoom = true;
        base.OnPhotonJoinRoomFailed(codeAndMsg);
    }

    public override void OnConnectionFail(DisconnectCause cause)
    {
        LogFeedback("<Color=Red>OnConnectionFail: " + cause + "</Color>");
        base.OnConnectionFail(cause);
    }

    public override void OnFailedToConnectToPhoton(DisconnectCause cause)
    {
        LogFeedback("<Color=Red>OnFailedToConnectToPhoton: " + cause + "</Color>");
        base.OnFailedToConnectToPhoton(cause);
    }

    /// <summary>
    /// There are three paths. If isLoggedByAnother is set, a popup says the account is in use on
    /// another device, and confirming it clears the flag and the user info and reloads the scene.
    /// When GameController.IsLogout is set, the scene reloads, except on the login screen, where
    /// only the loading popup hides. Any other drop shows the loading popup and a weak-network
    /// toast and calls NetworkController.Reconnect. isConnecting is cleared on all paths.
    /// </summary>
    public override void OnDisconnectedFromPhoton()
    {
        LogFeedback("<Color=Red>OnDisconnectedFromPhoton</Color>");
        if (NetworkController.isLoggedByAnother)
        {
            // bật form thông báo rồi thoát luôn
            PopupLoading.Hide();
            PopupConfirm.Show("Tài khoản của bạn hiện đang được đăng nhập trên thiết bị khác", () => {
                NetworkController.isLoggedByAnother = false;
                Mine.clearUserInfor();
                SceneManager.LoadScene(SceneManager.GetActiveScene().name);
            });
        }
        else
        {
            if (GameController.IsLogout)
            {
                PanelLogin.isReload = false;
                if (GameController.CurrentScreen != ScreenCode.LOGIN)
                {
                    SceneManager.LoadScene(SceneManager.GetActiveScene().name);
                }
                else
                {
                    PopupLoading.Hide();
                }
            }
            else
            {
                PopupLoading.Show(true);
                PopupToast.Show("Kết nối mạng yếu, đang tải lại");
                NetworkController.Instance.Reconnect();
            }
        }

        isConnecting = false;
    }

    public override void OnPhotonMaxCccuReached()
    {
        base.OnPhotonMaxCccuReached();
        Debug.LogError("OnPhotonMaxCccuReached");
    }

    


    #endregion

    #region photon callback to check when photon update

    /// <summary>
    /// Operation code 101 goes to MiniGameManager; every other code goes to MessageParser.
    /// </summary>
    public void OnOperationResponse(OperationResponse operationResponse)
    {
        if (operationResponse.OperationCode == 101)
        {
            MiniGameManager.OnOperationResponse(operationResponse);
        }
        else
        {
            MessageParser.parse(operationResponse);
        }
    }
    #endregion
}
