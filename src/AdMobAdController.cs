/*
 * Wraps AdmobAd loading and showing of interstitial and rewarded video ads as a scene-persistent
 * singleton reached through the static controller field. Each dismissed or failed ad triggers a
 * fresh load so that one stays ready. Background music pauses while an interstitial shows, and a
 * rewarded video's callback is kept only until that video finishes or fails.
 */
using UnityEngine;

public class AdMobAdController : MonoBehaviour {

	public static AdMobAdController controller;

	/// <summary>
	/// Holds the reward callback for the video being shown; it is cleared before use, so each
	/// callback runs at most once.
	/// </summary>
	private System.Action<int> onVideoReward;

	/// <summary>
	/// The first instance persists across scenes, subscribes to ad events and preloads an
	/// interstitial and a rewarded video; later copies destroy themselves.
	/// </summary>
	void Awake() {
		if(controller == null) {
			DontDestroyOnLoad(gameObject);
			AdmobAdAgent.OnPresentScreenInterstitial += OnPresentScreenInterstitial;
			AdmobAdAgent.OnDismissScreenInterstitial += OnAdClosed;
			AdmobAdAgent.OnFailedToReceiveAdInterstitial += OnFailedToReceiveAdInterstitial;
			AdmobAdAgent.OnRewardedVideoFinished += OnRewardedVideoFinished;
			AdmobAdAgent.OnFailedToReceiveRewardedVideo += OnFailedToReceiveRewardedVideo;
			RequestInterstitialAd();
			RequestRewardedVideo();
			controller = this;
		}
		else if(controller != this){
			Destroy(gameObject);
		}
	}

	public void RequestInterstitialAd() {
		AdmobAd.Instance().LoadInterstitialAd(true);
	}
	
	public void DisplayInterstertial() {
		AdmobAd.Instance().ShowInterstitialAd();
	}
	
	public void RequestRewardedVideo() {
		AdmobAd.Instance().LoadRewardedVideo();
	}

	/// <summary>
	/// A finished video hands its reward amount to _onReward.
	/// </summary>
	public void DisplayRewardedVideo(System.Action<int> _onReward) {
		onVideoReward = _onReward;
		AdmobAd.Instance().ShowRewardedVideo();
	}

	public void OnRewardedVideoFinished(int _amount) {
		// The callback is copied and cleared before the next load and the invoke. A callback that
		// starts another video therefore keeps its own new callback.
		System.Action<int> reward = onVideoReward;
		onVideoReward = null;
		RequestRewardedVideo();
		if(reward != null)
			reward(_amount);
	}

	public void OnFailedToReceiveRewardedVideo(string error) {
		onVideoReward = null;
		RequestRewardedVideo();
	}

	public void OnPresentScreenInterstitial() {
		SoundManager.Instance.PauseBackgroundMusic();
	}
	
	public void OnAdClosed() {
		SoundManager.Instance.ResumeBackgroundMusic();
		RequestInterstitialAd();
	}
	
	public void OnFailedToReceiveAdInterstitial(string error) {
		RequestInterstitialAd();
	}

	void Destroy() {
		AdmobAdAgent.OnPresentScreenInterstitial -= OnPresentScreenInterstitial;
		AdmobAdAgent.OnDismissScreenInterstitial -= OnAdClosed;
		AdmobAdAgent.OnFailedToReceiveAdInterstitial -= OnFailedToReceiveAdInterstitial;
		AdmobAdAgent.OnRewardedVideoFinished -= OnRewardedVideoFinished;
		AdmobAdAgent.OnFailedToReceiveRewardedVideo -= OnFailedToReceiveRewardedVideo;
	}
}
