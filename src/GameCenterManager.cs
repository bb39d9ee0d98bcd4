using UnityEngine;
using UnityEngine.SocialPlatforms;
using GooglePlayGames;

public class GameCenterManager : MonoBehaviour {

	public string AppleLeaderboardId	= string.Empty;
	public string AndroidLeaderboardId	= string.Empty;
	

	private static GameCenterManager _instance;

	private bool isValidUser;

	void Start() {
	
		if(Instance == null) 	{
			DontDestroyOnLoad(gameObject);
			Instance = this;
#if UNITY_ANDROID
			PlayGamesPlatform.DebugLogEnabled = true;

			PlayGamesPlatform.Activate();
#endif
			Initialize();
		}
		else if(Instance != this) {
			Destroy(gameObject);
		}
	}

	public static GameCenterManager Instance {
		get { 
			return _instance;
		}

		private set {
			_instance = value;
		}
	}

	private void Initialize() {
		isValidUser = AuthenticateUser();
	}

	private bool AuthenticateUser() {
		bool _result = false;
		if(InternetReachability.Instance.isInternetAvailable()) {
			Social.localUser.Authenticate((bool success) => {
				if(success) {
					Debug.Log("Authentication successful");
					_result = true;
				}
				else {
					Debug.Log("Authentication failed");
					_result = false;
				}
			});
		}
		else {
			Debug.Log("No Internet Available!!!");
		}
		return _result;
	}

	public void AddScoreToLeaderboard(int _score) {
		Social.ReportScore(_score, AndroidLeaderboardId, (bool result) => {
			if(result) {
				Debug.Log("Report score Success");
			}
			else {
				Debug.Log("Report score Failed");
			}
		});
	}

	public void AddAchievementToLeaderboard(string _achievementId) {
		Social.ReportProgress(_achievementId, 100, (bool result) => {
			if(result) {
				Debug.Log("Report Achievement Success");
			}
			else {
				Debug.Log("Report Achievement Failed");
			}
		});
	}

	public void AddAchievementToLeaderboard(string _achievementId, float _percentage) {
		Social.ReportProgress(_achievementId, _percentage, (bool result) => {
			if(result) {
				Debug.Log("Report Achievement Success");
			}
			else {
				Debug.Log("Report Achievement Failed");
			}
		});
	}

	public void ShowScoreLeaderboard() {
		Social.ShowLeaderboardUI();
	}

	public void ShowAchievementLeaderboard() {
		Social.ShowAchievementsUI();
	}
}
