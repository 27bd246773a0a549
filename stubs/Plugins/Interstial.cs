// Stand-in for the plugin's interstitial ads: an ad shows only after the platform reported one loaded.
public static class Interstial
{
	/// <summary>An ad was reported loaded and not shown yet.</summary>
	public static bool loaded;

	/// <summary>An ad is on screen (until NotifyClosed).</summary>
	public static bool showing;

	/// <summary>Number of ads shown since Initialize.</summary>
	public static int shownCount;

	/// <summary>Resets all state.</summary>
	public static void Initialize()
	{
		Interstial.loaded = false;
		Interstial.showing = false;
		Interstial.shownCount = 0;
	}

	/// <summary>Shows the loaded ad, if there is one; otherwise nothing happens.</summary>
	public static void Show()
	{
		if (!Interstial.loaded)
		{
			return;
		}
		Interstial.loaded = false;
		Interstial.showing = true;
		Interstial.shownCount++;
	}

	public static void NotifyLoaded()
	{
		Interstial.loaded = true;
	}

	public static void NotifyClosed()
	{
		Interstial.showing = false;
	}
}
