/*
 * Handles callbacks from the Android plugin by overriding its event handler, and most overrides do
 * nothing. Three kinds are forwarded: app-of-the-day readiness goes to the AppOfTheDayU5 instance,
 * game-services sign-in success goes to PluginScript cloud setup, and interstitial load or close
 * goes to Interstial.
 */
using AndroidPlugin;
using AndroidPlugin.GameServices.Achievements;
using System.Collections.Generic;
using System;
using UnityEngine;

public class AndroidEventHandler : AndroidPlugin.EventHandler
{
	public override void Mmusia_onAsk4RateClickYes ()
	{
	}

	public override void Mmusia_onAsk4RateClickNeverAgain ()
	{
	}

	public override void Mmusia_onAsk4RateClickLater ()
	{
	}

	public override void Mmusia_AppOfTheDayReady (String key)
	{
		// If no live instance exists, the key is dropped.
		if (AppOfTheDayU5.Instance) {
			AppOfTheDayU5.Instance.AppOfTheDayReady (key);
		}
	}



	#region GameServices
	public override void GameServices_onSignInFailed ()
	{
	}

	public override void GameServices_onSignInSucceeded ()
	{
		// Cloud setup errors are logged here and are not rethrown into the plugin callback.
		try {
			PluginScript.Instance.initCloud ();
		} catch (Exception e) {
			Debug.LogError (e.ToString ());
		}
	}

	public override void GameServices_onStateConflict (int stateKey, string resolvedVersion, byte[] localData, byte[] serverData)
	{
	}

	public override void GameServices_onStateLoaded (int statusCode, int stateKey, byte[] data)
	{
	}

	public override void GameServices_onAchievementsLoaded (int statusCode, List<Achievement> data)
	{
	}
	#endregion









	public override void Inapp_onBillingSupported (string yesNo)
	{
	}



	public override void Adskit_onInterstitialAdLoaded (int index)
	{
		// The index is ignored, so every interstitial slot gives the same notification.
		Interstial.NotifyLoaded ();
	}

	public override void Adskit_onInterstitialAdClosed (int index)
	{
		Interstial.NotifyClosed ();
	}
}
