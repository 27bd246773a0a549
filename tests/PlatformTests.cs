/*
 * Checks the platform hooks. These are the app-of-the-day key reaching its button, cloud progress
 * read on sign-in, the delayed interstitial and the remove-ads request, and the daily reminder
 * kept by IOSLocalNotif. Each test builds the persistent objects or the notifier, runs a frame so
 * they set up, then calls the plugin's callbacks directly.
 */
using UnityEngine;
using UnityEngine.iOS;
using Xunit;

public class PlatformTests : GameTest
{
	[Fact]
	public void AppOfTheDayIsKeptForItsButtonAndDroppedWhenNoScreenShowsIt()
	{
		AppOfTheDayU5.Instance = null;
		PluginScript p = GameScene.BuildPersistent().plugin;
		Host.Frame();
		// This key arrives before any AppOfTheDayU5 exists and is not kept, so the first click
		// opens nothing.
		p.appOfTheDayReady("early");
		AppOfTheDayU5 app = new GameObject("AppOfTheDay").AddComponent<AppOfTheDayU5>();
		GameObject button = new GameObject("button", typeof(AppOfDay_NGUI_Button));
		Host.Frame();
		Host.Click(button);
		Assert.Empty(app.openedKeys);
		p.appOfTheDayReady("game42");
		Host.Click(button);
		Assert.Equal(new[] { "game42" }, app.openedKeys);
	}

	[Fact]
	public void SignInBringsTheCloudsProgressAndABadValueIsOnlyLogged()
	{
		PluginScript p = GameScene.BuildPersistent().plugin;
		Host.Frame();
		p.cloudValues["maxWorldAndLevel"] = "4-2-4";
		p.signInSucceeded();
		Assert.Equal(4, PlayerPrefs.GetInt("maxWorld"));
		p.cloudValues["maxWorldAndLevel"] = "bad";
		// A value that can't be parsed must not throw; the test asks only that the call returns.
		p.signInSucceeded();
	}

	[Fact]
	public void InterstitialShowsASecondAfterTheCallOnceOneWasReportedLoaded()
	{
		GameScene s = StartGame(1, 1, 0);
		// Nothing is shown while no interstitial has been reported loaded. After
		// interstitialLoaded, the next call shows one after one second: not yet at 0.9 s, shown by
		// 1.1 s.
		s.ui.ShowInterstitial();
		Host.RunSeconds(2.5f);
		s.plugin.interstitialLoaded(3);
		s.ui.ShowInterstitial();
		Host.RunSeconds(0.9f);
		Assert.False(Interstial.showing);
		Host.RunSeconds(0.2f);
		Assert.True(Interstial.showing);
		s.plugin.interstitialClosed(3);
		Assert.False(Interstial.showing);
		Assert.Equal(1, Interstial.shownCount);
		int asked = Wp8InAppManager.Instance.requestCount;
		// Each remove-ads click must add one purchase request, and here it is answered with
		// InAppNoPayment.
		s.ui.OnBtnClickRemoveAdsPurchaseWP8();
		Assert.Equal(asked + 1, Wp8InAppManager.Instance.requestCount);
		Assert.Equal(InAppType.InAppNoPayment, Wp8InAppManager.Instance.lastAnswer);
	}

	[Fact]
	public void StartingTheAppLeavesOneReminderForTomorrow()
	{
		// A notification left from an earlier run must be cleared, leaving exactly one that fires
		// about 24 hours from now.
		NotificationServices.ScheduleLocalNotification(new LocalNotification()); // an earlier run's
		new GameObject("IOSLocalNotif", typeof(IOSLocalNotif));
		Host.Frame();
		LocalNotification n = Assert.Single(NotificationServices.scheduledLocalNotifications);
		Assert.Equal("Bubble Shooter", n.alertAction);
		Assert.Equal("Want to shoot some bubbles ? :)", n.alertBody);
		Assert.InRange((n.fireDate - System.DateTime.Now).TotalHours, 23.9, 24.0);
	}

	[Fact]
	public void ResumingReschedulesThePausingAndASecondCopyDoNot()
	{
		new GameObject("IOSLocalNotif", typeof(IOSLocalNotif));
		Host.Frame();
		LocalNotification first = NotificationServices.scheduledLocalNotifications[0];
		GameObject copy = new GameObject("IOSLocalNotif", typeof(IOSLocalNotif));
		Host.ApplicationPause(true);
		Host.Frame();
		// A destroyed Unity object compares as false, so the second notifier must remove itself.
		Assert.False(copy);
		Assert.Same(first, Assert.Single(NotificationServices.scheduledLocalNotifications));
		Host.ApplicationPause(false);
		// Pausing keeps the first schedule, and resuming replaces it with a new notification.
		Assert.NotSame(first, Assert.Single(NotificationServices.scheduledLocalNotifications));
	}
}
