// Stand-in for Unity's iOS local notification service: keeps what is scheduled in memory.
using System;

namespace UnityEngine.iOS
{
	/// <summary>
	/// A local notification: when it fires, its message and the label of its action button.
	/// </summary>
	public class LocalNotification
	{
		public DateTime fireDate { get; set; }

		public string alertBody { get; set; }

		public string alertAction { get; set; }
	}
}
