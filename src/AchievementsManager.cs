/*
 * Routes progress reports to the achievement definitions in an asset. When one completes, it
 * reports it to GameCenterManager, grants its currency bonus and shows its completed text through
 * the notification pool. AddProgressToAchievement stores the matched entry in a field, and the
 * completion helpers then read that field, so they rely on it being set first.
 */
using UnityEngine;
using System;

public class AchievementsManager : MonoBehaviour {

	public AchievementsInfo AchievementsAsset;
	
	[HideInInspector]
	public NotificationPoolManager notifPoolManagerRef;
	
	/// <summary>
	/// Set by AddProgressToAchievement and read by AchievementCompleted, UpdateScores and
	/// AddAchievementBonus.
	/// </summary>
	private AchievementsBase currAchievement;

	void Awake () {

		if(AchievementsAsset == null) {
			Debug.Log("Achievements Asset is NULL");
		}

	}


	public void AddProgressToAchievement(EAchievementId _achievementId, float _progressAmount) {


		currAchievement = GetAchievementById(_achievementId);
		
		if(currAchievement == null)
			return;


		if(currAchievement.AchievementCompleted) {
			return;
		}

		if (currAchievement.AddProgress(_progressAmount))
			AchievementCompleted();
	}


	private void AchievementCompleted() {
		GameCenterManager.Instance.AddAchievementToLeaderboard(currAchievement.AndroidAchievementId);
		
		currAchievement.AchievementCompleted = true;
		UpdateScores();
		notifPoolManagerRef.ShowNotificationMessage(currAchievement.CompletedDescription);
	}
	
	/// <summary>
	/// Bonus types other than gold coins and candy grant nothing.
	/// </summary>
	private void UpdateScores() {
		if(currAchievement.BonusCurrencyType == ECurrencyType.CURRENCY_TYPE_GOLDCOIN) {
			AddAchievementBonus(EKeys.KEY_TOTAL_GOLDCOIN);
		}
		else if(currAchievement.BonusCurrencyType == ECurrencyType.CURRENCY_TYPE_CANDY) {
			AddAchievementBonus(EKeys.KEY_TOTAL_CANDY);
		}
	}
	
	/// <summary>
	/// Adds the bonus to the stored total, so 250 stored plus a bonus of 50 saves 300.
	/// </summary>
	private void AddAchievementBonus(EKeys _key) {
		int totalScore = PlayerPrefsPlus.Instance.GetInt(_key.ToString()) + currAchievement.BonusCurrencyAmount;
		PlayerPrefsPlus.Instance.SetInt(_key.ToString(), totalScore);
	}

	public AchievementsBase[] GetAllAchievementList() {
		return AchievementsAsset.AchievementsList;
	}

	/// <summary>
	/// True when every entry reads as complete, which also holds for an empty list.
	/// </summary>
	public bool GetAllAchievementsCompleted() {
		int achievementsCompleted = 0;
		AchievementsBase[] achievements = GetAllAchievementList();
		for(int i=0 ; i < achievements.Length ; i ++) {
			if(achievements[i].AchievementCompleted)
				achievementsCompleted ++;
		}
		if(achievements.Length.Equals(achievementsCompleted))
			return true;

		return false;
		}
	

	/// <summary>
	/// With duplicate ids the last match wins; no match returns null.
	/// </summary>
	public AchievementsBase GetAchievementById(EAchievementId _achievementId) {
		
		AchievementsBase temp = null;

		for(int i = 0 ; i < AchievementsAsset.AchievementsList.Length ; i ++) {
			if(AchievementsAsset.AchievementsList[i].AchievementId.Equals(_achievementId)) {
				temp = AchievementsAsset.AchievementsList[i];
		
			}
		}
		return temp;
	}
		
	public void ResetAll() {
	
		for(int i = 0 ; i < AchievementsAsset.AchievementsList.Length ; i ++) {
			AchievementsAsset.AchievementsList[i].ResetAllProgress();
		}
	}
}
