// Stand-in for the phone platform plugin (ads, rating prompt, analytics, game services, cloud saves): records what is asked.
using System.Collections.Generic;
using UnityEngine;

public class PluginScript : MonoBehaviour
{
	public delegate void PluginCloudDelegate(string s);

	public delegate void PluginFinishCloudDelegate();

	public static PluginScript Instance;

	/// <summary>Raised by initCloud once per stored pair, as "key/value".</summary>
	public event PluginCloudDelegate CloudChange;

	/// <summary>Raised by initCloud after every stored pair was announced.</summary>
	public event PluginFinishCloudDelegate CloudFinish;

	/// <summary>The game's handler, called back when the platform reports something.</summary>
	public AndroidPlugin.EventHandler eventHandler;

	/// <summary>Banner indexes currently shown.</summary>
	public HashSet<int> shownPubs = new HashSet<int>();

	/// <summary>Number of rating prompts asked for.</summary>
	public int ask4RateCount;

	/// <summary>Every string passed to track, in order.</summary>
	public List<string> tracked = new List<string>();

	/// <summary>Every achievement id submitted, in order.</summary>
	public List<string> submittedAchievements = new List<string>();

	/// <summary>The cloud key-value store: key to value as text.</summary>
	public Dictionary<string, string> cloudValues = new Dictionary<string, string>();

	void Awake()
	{
		PluginScript.Instance = this;
		DontDestroyOnLoad(this.gameObject);
		this.eventHandler = new AndroidEventHandler();
	}

	public void showPub(int index, int x, int y)
	{
		this.shownPubs.Add(index);
	}

	public void hidePub(int index)
	{
		this.shownPubs.Remove(index);
	}

	public void showAsk4Rate()
	{
		this.ask4RateCount++;
	}

	public void track(string s)
	{
		this.tracked.Add(s);
	}

	public void submitAchievement(string id)
	{
		this.submittedAchievements.Add(id);
	}

	public void saveIntForCloudIOS(string key, int value)
	{
		this.cloudValues[key] = value.ToString();
	}

	public void saveStringForCloudIOS(string key, string value)
	{
		this.cloudValues[key] = value;
	}

	/// <summary>Announces every stored pair through CloudChange ("key/value"), then raises CloudFinish.</summary>
	public void initCloud()
	{
		List<KeyValuePair<string, string>> pairs = new List<KeyValuePair<string, string>>(this.cloudValues);
		foreach (KeyValuePair<string, string> pair in pairs)
		{
			if (this.CloudChange != null)
			{
				this.CloudChange(pair.Key + "/" + pair.Value);
			}
		}
		if (this.CloudFinish != null)
		{
			this.CloudFinish();
		}
	}

	/// <summary>The platform reports a successful game-services sign-in.</summary>
	public void signInSucceeded()
	{
		this.eventHandler.GameServices_onSignInSucceeded();
	}

	/// <summary>The platform reports an interstitial ad loaded.</summary>
	public void interstitialLoaded(int index)
	{
		this.eventHandler.Adskit_onInterstitialAdLoaded(index);
	}

	/// <summary>The platform reports an interstitial ad closed.</summary>
	public void interstitialClosed(int index)
	{
		this.eventHandler.Adskit_onInterstitialAdClosed(index);
	}

	/// <summary>The platform announces the app of the day.</summary>
	public void appOfTheDayReady(string key)
	{
		this.eventHandler.Mmusia_AppOfTheDayReady(key);
	}
}
