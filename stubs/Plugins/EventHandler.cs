// Stand-in for the plugin's callback base class: every callback is an empty virtual the game overrides.
using System;
using System.Collections.Generic;

namespace AndroidPlugin
{
	public class EventHandler
	{
		public virtual void Mmusia_onAsk4RateClickYes()
		{
		}

		public virtual void Mmusia_onAsk4RateClickNeverAgain()
		{
		}

		public virtual void Mmusia_onAsk4RateClickLater()
		{
		}

		public virtual void Mmusia_AppOfTheDayReady(String key)
		{
		}

		public virtual void GameServices_onSignInFailed()
		{
		}

		public virtual void GameServices_onSignInSucceeded()
		{
		}

		public virtual void GameServices_onStateConflict(int stateKey, string resolvedVersion, byte[] localData, byte[] serverData)
		{
		}

		public virtual void GameServices_onStateLoaded(int statusCode, int stateKey, byte[] data)
		{
		}

		/// <summary>Achievement is the game's own global class (src/MySocialManager.cs).</summary>
		public virtual void GameServices_onAchievementsLoaded(int statusCode, List<global::Achievement> data)
		{
		}

		public virtual void Inapp_onBillingSupported(string yesNo)
		{
		}

		public virtual void Adskit_onInterstitialAdLoaded(int index)
		{
		}

		public virtual void Adskit_onInterstitialAdClosed(int index)
		{
		}
	}
}
