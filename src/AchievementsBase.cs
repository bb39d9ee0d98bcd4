/*
 * Defines one achievement in the inspector and persists its progress and completion through
 * PlayerPrefsPlus, under keys made from the id name plus "Progress" or "Complete". Every property
 * get reads storage again, and the private fields only mirror it.
 */
using UnityEngine;
using System;

[Serializable]
public class AchievementsBase {

	public EAchievementId AchievementId;
	public string Description;
	public string CompletedDescription;
	public float TargetProgress;

	public Sprite ImageComplete;
	public Sprite ImageInComplete;

	public ECurrencyType BonusCurrencyType;  
	public Sprite BonusSprite;  
	public int BonusCurrencyAmount;  

	[SerializeField]
	private bool _AchievementDone;
	private float _currentProgress;

	public string AppleAchievementId;
	public string AndroidAchievementId;

	/// <summary>
	/// Returns true only on the call that reaches TargetProgress. For example, with target 10 and
	/// stored 8, adding 3 stores 11 and marks it complete, and later calls add nothing.
	/// </summary>
	public bool AddProgress(float progress) {

		if(AchievementCompleted) {
			return false;
		}
	
		CurrentProgress += progress;

		if(CurrentProgress >= TargetProgress) {
			AchievementCompleted = true;
			return true;
		}
		return false;
	
	}

	public bool AchievementCompleted {
		get {
			string key = AchievementId.ToString() + "Complete";
			_AchievementDone = PlayerPrefsPlus.Instance.GetBool(key);
			return _AchievementDone;
		}
		set {
			string key = AchievementId.ToString() + "Complete";
			PlayerPrefsPlus.Instance.SetBool(key, value);
			_AchievementDone = value;
		}
	}

	public float CurrentProgress {
		get {
			string key = AchievementId.ToString() + "Progress";
			_currentProgress = PlayerPrefsPlus.Instance.GetFloat(key);
			return _currentProgress;
		}
		set {
			string key = AchievementId.ToString() + "Progress";
			PlayerPrefsPlus.Instance.SetFloat(key, value);
			_currentProgress = value;
		}
	}

	/// <summary>
	/// Clears both stored keys for this id.
	/// </summary>
	public void ResetAllProgress() {
		AchievementCompleted = false;
		CurrentProgress = 0.0f;

	}

}
