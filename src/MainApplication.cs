/*
 * Application-wide startup object. Awake publishes the singleton, caps the frame rate and loads
 * chat defaults. Start keeps the app running and awake and loads shared prefabs. quitApp
 * disconnects before quitting.
 */
using UnityEngine;

public class MainApplication : MonoBehaviour {
	public static MainApplication Instance;

	public static MainApplication getInst ()
	{
		return Instance;
	}

	void Awake () {
		Instance = this;
		QualitySettings.vSyncCount = 0;
		Application.targetFrameRate = 30;
		Config.LoadChatQuickDefault ();
	}

	// Use this for initialization
	void Start () {
		Application.runInBackground = true;
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		ResourceControllers.initResources ();
	}

	public void OnApplicationPause(bool paused)
	{
	}

	public void quitApp()
	{
		PhotonNetwork.Disconnect ();
		Application.Quit ();
	}
}
