// Stand-in for the plugin's "app of the day" promotion: keeps the announced app and records the pages it opens.
using System.Collections.Generic;
using UnityEngine;

public class AppOfTheDayU5 : MonoBehaviour
{
	public static AppOfTheDayU5 Instance;

	/// <summary>Key of the announced app; null until one is announced.</summary>
	public string appKey;

	/// <summary>Keys of the app pages opened by Clicked, in order.</summary>
	public List<string> openedKeys = new List<string>();

	void Awake()
	{
		AppOfTheDayU5.Instance = this;
	}

	public void AppOfTheDayReady(string key)
	{
		this.appKey = key;
	}

	/// <summary>Opens the announced app's page; does nothing when no app was announced.</summary>
	public void Clicked()
	{
		if (this.appKey == null)
		{
			return;
		}
		this.openedKeys.Add(this.appKey);
	}
}
