// Stand-in for Area730's Android local notifications (a device): records what is scheduled and cancelled.
using System.Collections.Generic;
using UnityEngine;

namespace Area730.Notifications
{
	public class Notification
	{
		public int Id;
		public string Title;
		public string Body;
		public int Defaults;
		public long Delay; // milliseconds
		public bool AutoCancel;
	}

	public class NotificationBuilder
	{
		readonly Notification notification;

		public NotificationBuilder(int id, string title, string body)
		{
			notification = new Notification { Id = id, Title = title, Body = body };
		}

		public NotificationBuilder setDefaults(int defaults)
		{
			notification.Defaults = defaults;
			return this;
		}

		public NotificationBuilder setDelay(long delayMilliseconds)
		{
			notification.Delay = delayMilliseconds;
			return this;
		}

		public NotificationBuilder setAutoCancel(bool autoCancel)
		{
			notification.AutoCancel = autoCancel;
			return this;
		}

		public Notification build()
		{
			return notification;
		}
	}

	public static class AndroidNotifications
	{
		// Pending notifications; cancelAll moves them to Cancelled.
		public static List<Notification> Scheduled = new List<Notification>();
		public static List<Notification> Cancelled = new List<Notification>();

		/// <summary>
		/// This only logs and records the notification, and nothing reaches the device, whereas the
		/// Area730 plugin schedules a real Android notification.
		/// </summary>
		public static void scheduleNotification(Notification notification)
		{
			Debug.Log("Notification " + notification.Id + " in " + notification.Delay + " ms: " + notification.Title);
			Scheduled.Add(notification);
		}

		public static void cancelAll()
		{
			Cancelled.AddRange(Scheduled);
			Scheduled.Clear();
		}
	}
}
