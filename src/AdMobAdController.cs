using UnityEngine;

public class AdMobAdController : MonoBehaviour {

	public static AdMobAdController controller;

	/// <summary>
	/// The first instance persists across scenes, subscribes to ad events and preloads an
	/// interstitial; later copies destroy themselves.
	/// </summary>
	void Awake() {
		if(controller == null) {
			DontDestroyOnLoad(gameObject);
			AdmobAdAgent.OnPresentScreenInterstitial += OnPresentScreenInterstitial;
			AdmobAdAgent.OnDismissScreenInterstitial += OnAdClosed;
			AdmobAdAgent.OnFailedToReceiveAdInterstitial += OnFailedToReceiveAdInterstitial;
			RequestInterstitialAd();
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
	
	public void OnPresentScreenInterstitial() {
		SoundManager.Instance.PauseBackgroundMusic();
	}
	
	/// <summary>
	/// Music resumes and the next interstitial is requested as soon as one closes.
	/// </summary>
	public void OnAdClosed() {
		SoundManager.Instance.ResumeBackgroundMusic();
		RequestInterstitialAd();
	}
	
	public void OnFailedToReceiveAdInterstitial(string error) {
		// A failed load is retried at once, with no delay.
		RequestInterstitialAd();
	}

	void Destroy() {
		AdmobAdAgent.OnPresentScreenInterstitial -= OnPresentScreenInterstitial;
		AdmobAdAgent.OnDismissScreenInterstitial -= OnAdClosed;
		AdmobAdAgent.OnFailedToReceiveAdInterstitial -= OnFailedToReceiveAdInterstitial;
	}
}
