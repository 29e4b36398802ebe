/*
 * Registers the Android device for push messages. RequestDeviceToken caches the current Unity
 * activity and passes it to a Java registration class. RegisterAndroidDevice forwards the id it
 * receives to the server as an Android token.
 */
using UnityEngine;
using System;

public class NotificationManager : MonoBehaviour {
	//google info.
	static string GCM_PROJECT_ID = "YOUR_GCM_SENDER_ID";
	static string PACKAGE_NAME = "danhbaionline.gamebaionline.telnerex";
	
	//native
	static AndroidJavaObject playerActivityContext;
	
	public static void RequestDeviceToken()
	{
		if (playerActivityContext == null) 
		{
			AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			playerActivityContext = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
		}
		AndroidJavaClass GCMRegistration = new AndroidJavaClass(PACKAGE_NAME + ".GCMRegistration");
		// The second and third arguments name this object and the RegisterAndroidDevice method, so
		// the GameObject carrying this component must be named NotificationManager.
		GCMRegistration.CallStatic("RegisterDevice", new System.Object[]{playerActivityContext, "NotificationManager", "RegisterAndroidDevice", GCM_PROJECT_ID});
	}
	
	public void RegisterAndroidDevice(string reg_id)
	{
		MessageSender.MNotificationRegister (PlatformCode.ANDROID, reg_id);
	}
}
