/*
 * Schedules local Android notifications through the Area730 plugin and cancels all of them
 * whenever the app resumes from pause.
 */
using UnityEngine;

public class PushNotificationManager : MonoBehaviour {
	int NotificationID = 0;

	public static PushNotificationManager Instance { get; set;}

	void Awake()
	{
		Instance = this;
		DontDestroyOnLoad (this.gameObject);
	}

	void OnApplicationPause(bool paused)
	{
		if(paused)
		{

		}
		else
		{
			Area730.Notifications.AndroidNotifications.cancelAll();
		}
	}

	
	public void Push(string title, string body, long delay)
	{
		int defaults = 0;
		defaults |= 1;
		defaults |= 2;
		
		// Each call takes the next NotificationID, so every notification gets a distinct id for
		// this component's lifetime; setDelay receives delay times 1000, so 5 becomes 5000.
		Area730.Notifications.NotificationBuilder notification = new Area730.Notifications.NotificationBuilder(NotificationID++, title, body);
		notification.setDefaults(defaults).
			setDelay(delay * 1000).
			setAutoCancel(true);
		
		Area730.Notifications.AndroidNotifications.scheduleNotification (notification.build());
	}
}
