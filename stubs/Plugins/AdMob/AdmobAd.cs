// Stands in for the AdMob ads plugin (AdmobAd, AdmobAdAgent): interstitial and rewarded video ads that
// load and show at once. Showing an interstitial raises the present then the dismiss event; a finished
// rewarded video hands RewardAmount. What was shown is recorded in EngineHost.Records as "Ad ...".
using System;
using UnityEngine;

public class AdmobAd
{
	static AdmobAd instance;

	/// <summary>The reward a finished rewarded video hands, as its ad unit is configured.</summary>
	public static int RewardAmount = 50;

	bool interstitialLoaded, rewardedVideoLoaded;

	public static AdmobAd Instance()
	{
		if (instance == null) instance = new AdmobAd();
		return instance;
	}

	// The test-ad flag only picks test ads on a device.
	public void LoadInterstitialAd(bool isTesting)
	{
		interstitialLoaded = true;
	}

	public void ShowInterstitialAd()
	{
		if (!interstitialLoaded) {
			AdmobAdAgent.FailedToReceiveAdInterstitial("no interstitial loaded");
			return;
		}
		interstitialLoaded = false;
		EngineHost.Record("Ad Interstitial");
		AdmobAdAgent.PresentScreenInterstitial();
		AdmobAdAgent.DismissScreenInterstitial();
	}

	public void LoadRewardedVideo()
	{
		rewardedVideoLoaded = true;
	}

	public void ShowRewardedVideo()
	{
		if (!rewardedVideoLoaded) {
			AdmobAdAgent.FailedToReceiveRewardedVideo("no rewarded video loaded");
			return;
		}
		rewardedVideoLoaded = false;
		EngineHost.Record("Ad RewardedVideo " + RewardAmount);
		AdmobAdAgent.RewardedVideoFinished(RewardAmount);
	}
}

public static class AdmobAdAgent
{
	public static event Action OnPresentScreenInterstitial;
	public static event Action OnDismissScreenInterstitial;
	public static event Action<string> OnFailedToReceiveAdInterstitial;
	public static event Action<int> OnRewardedVideoFinished;
	public static event Action<string> OnFailedToReceiveRewardedVideo;

	internal static void PresentScreenInterstitial() { if (OnPresentScreenInterstitial != null) OnPresentScreenInterstitial(); }
	internal static void DismissScreenInterstitial() { if (OnDismissScreenInterstitial != null) OnDismissScreenInterstitial(); }
	internal static void FailedToReceiveAdInterstitial(string error) { if (OnFailedToReceiveAdInterstitial != null) OnFailedToReceiveAdInterstitial(error); }
	internal static void RewardedVideoFinished(int amount) { if (OnRewardedVideoFinished != null) OnRewardedVideoFinished(amount); }
	internal static void FailedToReceiveRewardedVideo(string error) { if (OnFailedToReceiveRewardedVideo != null) OnFailedToReceiveRewardedVideo(error); }
}
