/*
 * Singleton MonoBehaviour that sends tagged custom operations through Photon and retries the
 * connection after a drop. Reconnect starts a coroutine that waits two seconds, counts the attempt
 * and calls Connect. Connect hands its callback to NetworkManager, so the login runs once a room
 * is joined. After MAX_RECONNECT attempts it stops retrying and offers the user a choice between
 * reloading the scene and quitting the app.
 */
using UnityEngine;
using System.Collections.Generic;

using System.Collections;
using System;
using UnityEngine.SceneManagement;

public class NetworkController : MonoBehaviour {
	[HideInInspector]
	public static NetworkController Instance;
    public bool isDebug = false;
    [HideInInspector]
    public int CountReconnect = 0;

    [HideInInspector]
    public int MAX_RECONNECT = 7;

    /// <summary>
    /// Writes the tag into msgData under key 100, replacing any entry already there, so the
    /// caller's dictionary is changed. It then sends the dictionary as custom operation 200 with
    /// reliable delivery.
    /// </summary>
    public static void sendMessage(int message_tag, Dictionary<byte, object> msgData) {
		msgData[(byte)100] = message_tag;
		PhotonNetwork.networkingPeer.OpCustom((byte)200, msgData, true);
    }

    public static bool isLoggedByAnother{ get; set; }

	public static bool IsCallAnotherAcitivities = false;

    /// <summary>
    /// With the default limit of 7, the first seven calls each start doReconnect. Once
    /// CountReconnect reaches 7, every further call shows the reload-or-quit popup.
    /// </summary>
    public void Reconnect()
    {
        if (CountReconnect < MAX_RECONNECT)
        {
            StartCoroutine(doReconnect());
        }
        else
        {
            EndCallback okCallBack = () =>
                {
                    SceneManager.LoadScene(SceneManager.GetActiveScene().name);
                };
            EndCallback cancelCallBack = () => {
                MainApplication.getInst().quitApp();
            };
            string content = Config.GetText("TXT_DISCONNECT");
            Debug.Log("TXT_DISCONNECT");
            PopupConfirm.Show(content, okCallBack, cancelCallBack);
        }
    }

    public void ReloadScene()
    {
        isLoggedByAnother = false;
        Mine.clearUserInfor();

        EndCallback okCallBack = () =>
        {
            SceneManager.LoadScene(SceneManager.GetActiveScene().name);
        };

        PopupConfirm.Show(Localization.Get("network_reload"), okCallBack, null);
        PopupLoading.Hide();
    }

    private IEnumerator doReconnect()
    {
        yield return new WaitForSeconds(2f);
        CountReconnect++;
        Debug.Log(string.Format("Đang thực hiên reconnect {0}", CountReconnect));
        Instance.Connect(() =>
            {
                GameController.Instance.PanelLogin.doLogin(true);
            });
    }

    /// <summary>
    /// A second instance destroys its own GameObject, so the first one to wake stays as Instance.
    /// </summary>
    public virtual void Awake() {
		if (Instance != null) {
			Destroy(this.gameObject);
			return;
		}
		Instance = this;
		Instance.enabled = false;
	}

    /// <summary>
    /// When not connected, a non-null callback replaces NetworkManager.onJoinedRoom and runs once a
    /// room is joined. A null callback leaves any earlier handler in place. When already connected,
    /// the callback runs at once.
    /// </summary>
    internal virtual void Connect(Action callback = null)
	{
		if (!PhotonNetwork.connected)
		{
            NetworkManager.Instance.Connect();
			if (callback != null)
			{
                NetworkManager.Instance.onJoinedRoom = callback; 
            }
        }
		else
		{
            if (callback != null)
                callback();                               
        }
    }

   
}
