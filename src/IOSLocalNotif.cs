/*
 * Keeps a single persistent instance, and extra copies destroy themselves. On Awake and each
 * resume, it cancels all pending local notifications and schedules one a day later with translated
 * title and text.
 */
using System;
using UnityEngine;
using UnityEngine.iOS;

public class IOSLocalNotif : MonoBehaviour
{
	private static IOSLocalNotif instance;

	public static IOSLocalNotif Instance
	{
		get
		{
			return IOSLocalNotif.instance;
		}
	}

	private void OnApplicationPause(bool pauseStatus)
	{
		if (!pauseStatus)
		{
			this.createNotifs();
		}
	}

	private void Awake()
	{
		if (IOSLocalNotif.instance != null && IOSLocalNotif.instance != this)
		{
			UnityEngine.Object.Destroy(this);
			UnityEngine.Object.Destroy(base.gameObject);
			return;
		}
		IOSLocalNotif.instance = this;
		UnityEngine.Object.DontDestroyOnLoad(this);
		this.createNotifs();
	}

	public void createNotifs()
	{
		string appName = TextManager.translate["app_name"];
		string message = TextManager.translate["Want to shoot some bubbles ? :)"];
		// Cancelling first leaves at most one of these pending, and each resume pushes it back a
		// full day.
		NotificationServices.CancelAllLocalNotifications();
		LocalNotification notif = new LocalNotification();
		notif.fireDate = DateTime.Now.AddDays(1);
		notif.alertAction = appName;
		notif.alertBody = message;
		NotificationServices.ScheduleLocalNotification(notif);
	}
}
