/*
 * Persistent singleton that links the level, inventory and achievements managers, holds the
 * current level and chosen guns, and controls music, sound settings and pause. Its first Awake
 * resets stored data on a first launch or when the saved version is below 2.1. It then reads the
 * gun choices back from the inventory.
 */
using UnityEngine;
using System;

public class GameManager : MonoBehaviour {

	private static GameManager _instance;

	public LevelManager LevelManagerRef;
	public InventoryManager InventoryManagerRef;
	public AchievementsManager AchievementsManagerRef;

	
	[HideInInspector]
	public bool isInAppInitialized;
	
	private int levelId;
	
	private EGuns primaryGunId;
	private EGuns secondaryGunId;
	
	[HideInInspector]
	public int winStreakCount;

	[HideInInspector]
	public int survivalEnemyCounter;

	private int randMusic;

	void Awake() {
		if(Instance == null) {
			DontDestroyOnLoad(gameObject);
			Instance = this; 
			
			// A missing first-launch flag means a new player. Otherwise, a stored version under
			// 2.1 gets the old-user reset, which leaves achievements alone.
			if(!PlayerPrefsPlus.Instance.GetBool(EKeys.KEY_FIRST_LAUNCH_DONE.ToString())) {
				ResetAllNewUser();
			}
			else if(PlayerPrefsPlus.Instance.GetFloat(EKeys.KEY_VERSION.ToString()) < 2.1f) {
				ResetAllOldUser();
			}
			Initialize();
			// Picks one of four game tracks from SOUND_MUSIC_GAME1 onward, because the int
			// Random.Range excludes 4; the choice lasts for the session.
			randMusic = (int)EGameMusic.SOUND_MUSIC_GAME1 + UnityEngine.Random.Range(0, 4);
		}
		else if(Instance != this) {
			Destroy(gameObject);
		}
	}
	
	void Initialize() {
		
		if(LevelManagerRef == null) {
			Debug.Log("Level Manager is NULL");
		}
		
		if(InventoryManagerRef == null) {
			Debug.Log("Inventory Manager is NULL");
		}
		else {
			// These setters also pass the ids back to the inventory.
			PrimaryGunId   = InventoryManagerRef.GetPrimaryGunId();
			SecondaryGunId = InventoryManagerRef.GetSecondaryGunId();
		}
		
		if(AchievementsManagerRef == null) {
			Debug.Log("Achievements Manager is NULL");
		}
		
	}
	
	public static GameManager Instance {
		get { 
			return _instance;
		}
		private set {
			_instance = value;
		}
	}
	
	public int CurrentLevelId {
		get	{ 
			return levelId;
		}
		set { 
			levelId = value;
		}
	}
	
	public EGuns PrimaryGunId {
		get {
			return primaryGunId;
		}
		set {
			primaryGunId = value;
			InventoryManagerRef.SetPrimaryGun(PrimaryGunId);
		}
	}
	
	public EGuns SecondaryGunId {
		get {
			return secondaryGunId;
		}
		set {
			secondaryGunId = value;
			InventoryManagerRef.SetSecondaryGun(secondaryGunId);
		}
	}
	
	/// <summary>
	/// Records the scene index before loading so that StartGameMusic can tell the menu from
	/// gameplay.
	/// </summary>
	public void LoadLevel(int _sceneId) {
		CurrentLevelId = _sceneId;
		Application.LoadLevel(_sceneId);
	}
	
	public void StartGameMusic() {
		
		if(CurrentLevelId == (int)EScenes.SCENE_MAINMENU ||
		   CurrentLevelId == (int)EScenes.SCENE_NONE) { //Menu (no lose-menu scene: SCENE_NONE is no build index)
			
			if(PlayerPrefsPlus.Instance.GetBool(EKeys.KEY_MUSIC.ToString()))
				SoundManager.Instance.PlayBackgroundMusic(EGameMusic.SOUND_MUSIC_MENU);
		}
		else {
			if(PlayerPrefsPlus.Instance.GetBool(EKeys.KEY_MUSIC.ToString())) {
				SoundManager.Instance.PlayBackgroundMusic((EGameMusic)randMusic);
			}
		}
	}
	
	/// <summary>
	/// Flips the stored music flag; switching it on restarts the track that fits the current level.
	/// </summary>
	public void HandleMusic() {
		bool musicBool = !PlayerPrefsPlus.Instance.GetBool(EKeys.KEY_MUSIC.ToString());
		PlayerPrefsPlus.Instance.SetBool(EKeys.KEY_MUSIC.ToString(), musicBool);
		if(musicBool) {
			StartGameMusic();
		}
		else {
			SoundManager.Instance.StopBackgroundMusic();
		}
	}
	
	/// <summary>
	/// Only switching off acts at once, by stopping sounds; switching on just lets later checks
	/// play them.
	/// </summary>
	public void HandleSfx() {
		bool sfxBool = !PlayerPrefsPlus.Instance.GetBool(EKeys.KEY_SFX.ToString());
		PlayerPrefsPlus.Instance.SetBool(EKeys.KEY_SFX.ToString(), sfxBool);
		if(!sfxBool) {
			SoundManager.Instance.StopSfxSound();
		}
	}
	
	/// <summary>
	/// A time scale of zero halts time-scaled updates and physics while frames still render.
	/// </summary>
	public void PauseGame() {
		Time.timeScale = 0.0f;
	}
	
	public void ResumeGame() {
		Time.timeScale = 1.0f;
	}
	
	#region Init/Reset
	/// <summary>
	/// Managers reset first and PlayerPrefsPlus last; then the first launch is marked done.
	/// </summary>
	public void ResetAllNewUser() {
		InventoryManagerRef.ResetAll();
		LevelManagerRef.ResetAllLevels();
		AchievementsManagerRef.ResetAll();
		PlayerPrefsPlus.Instance.ResetAll();
		PlayerPrefsPlus.Instance.SetBool(EKeys.KEY_FIRST_LAUNCH_DONE.ToString(), true);
	}
	
	/// <summary>
	/// Keeps achievements and the first-launch flag, and calls the inventory and PlayerPrefsPlus
	/// old-user resets.
	/// </summary>
	public void ResetAllOldUser() {
		InventoryManagerRef.ResetAllOldUser();
		LevelManagerRef.ResetAllLevels();
		PlayerPrefsPlus.Instance.ResetOldUser();
	}
	#endregion
}
