// Stand-in for Unity's iOS local notification service: keeps what is scheduled in memory.
using System.Collections.Generic;

namespace UnityEngine.iOS
{
	/// <summary>
	/// The local notifications scheduled, in the order they were scheduled.
	/// </summary>
	public static class NotificationServices
	{
		private static readonly List<LocalNotification> scheduled = new List<LocalNotification>();

		/// <summary>
		/// A copy: changing the array does not change what is scheduled.
		/// </summary>
		public static LocalNotification[] scheduledLocalNotifications
		{
			get
			{
				return NotificationServices.scheduled.ToArray();
			}
		}

		public static void ScheduleLocalNotification(LocalNotification notification)
		{
			NotificationServices.scheduled.Add(notification);
		}

		public static void CancelAllLocalNotifications()
		{
			NotificationServices.scheduled.Clear();
		}
	}
}
