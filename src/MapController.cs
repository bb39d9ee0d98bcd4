/*
 * Builds the mission map. Start caches the spawn points of six scene roots, takes the slot count
 * from the stored dream, then fills or refreshes that many level slots. A free slot gets a scene
 * not held by another active slot, a mode, a spawn count or survival time, a map position and
 * rewards; an active slot keeps scene, mode and position but gets enemy level and rewards
 * recomputed from the player level. Each active slot becomes a map button whose click opens the
 * start popup, and the popup's start button asks the level manager to set that level before fading
 * into its scene.
 */
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;

public class MapController: MonoBehaviour
{
	//ROOTPOINT
	public GameObject canvasParent;
	/// <summary>
	/// Scene root for each map area; Start copies each root's spawnPoints array into the matching
	/// private field below, and a root left unassigned leaves its array null.
	/// </summary>
	public RootPoint BarnyardRootPoint;
	public RootPoint SwampRootPoint;
	public RootPoint CrystalMineRootPoint;
	public RootPoint AlienWorldRootPoint;
	public RootPoint DesertRootPoint;
	public RootPoint SnowRootPoint;
	/// <summary>
	/// Cached spawn point arrays read by GetValidHudPosition; the array for a scene must hold at
	/// least one point before a new mission for that scene is placed.
	/// </summary>
	private SpawnPoint[] barnyardSpawnPoint;
	private SpawnPoint[] swampSpawnPoint;
	private SpawnPoint[] crystalSpawnPoint;
	private SpawnPoint[] alienSpawnPoint;
	private SpawnPoint[] desertSpawnPoint;
	private SpawnPoint[] snowSpawnPoint;

	//MISSION
	[SerializeField] private GameObject objStartMission;
	[SerializeField] private Text totalGoldCoins;
	[SerializeField] private Text totalCandy;
	/// <summary>
	/// Reward labels of the start-mission popup, filled by ShowStartMissionPopup from the selected
	/// level.
	/// </summary>
	[SerializeField] private Text rewardCoins;
	[SerializeField] private Text rewardCandy;
	[SerializeField] private Text rewardXp;
	[SerializeField] private Image imagePopupBanner;
	[SerializeField] private GameObject dialogueCanvas;

	/// <summary>
	/// One entry per scene holding button sprites and a popup banner, looked up by scene id; when
	/// several entries share an id, GetValidButtonSprite and GetBannerPopUpImage use the first.
	/// </summary>
	[SerializeField]
	private ImageData[] imageData;

	//level data
	private int missionCount;
	/// <summary>
	/// Scene id and level info of the last map button clicked; ShowStartMissionPopup and
	/// StartMissionClicked read them, so PlayLevelClicked must run first.
	/// </summary>
	private int sceneToPlay;
	private LevelBase levelBase;

	void Start()
	{
		//Show Add
		if(PlayerPrefsPlus.Instance.GetBool(EKeys.KEY_SHOW_ADS.ToString()))
		{
			// The interstitial is requested before any setup, and only when the stored show-ads
			// flag is true.
			AdMobAdController.controller.DisplayInterstertial();
		}

		//check Root points are null or not//
		if(canvasParent == null)
		{
			Debug.Log("Parent is NULL");
		}
		
		// Null references below are only logged and Start carries on; a null root leaves its spawn
		// array null.
		if(BarnyardRootPoint == null)
		{
			Debug.Log("Barnyard Root is NULL");
		}
		else
		{	
			barnyardSpawnPoint = BarnyardRootPoint.spawnPoints;
		}

		if(SwampRootPoint == null)
		{
			Debug.Log("Swamp Root is NULL");
		}
		else
		{	
			swampSpawnPoint = SwampRootPoint.spawnPoints;
		}

		if(CrystalMineRootPoint == null)
		{
			Debug.Log("CrystalMine Root is NULL");
		}
		else
		{	
			crystalSpawnPoint = CrystalMineRootPoint.spawnPoints;
		}

		if(AlienWorldRootPoint == null)
		{
			Debug.Log("Alien Root is NULL");
		}
		else
		{	
			alienSpawnPoint = AlienWorldRootPoint.spawnPoints;
		}

		if(DesertRootPoint == null)
		{
			Debug.Log("Desert Root is NULL");
		}
		else
		{	
			desertSpawnPoint = DesertRootPoint.spawnPoints;
		}
			
		if(SnowRootPoint == null)
		{
			Debug.Log("Snow Root is NULL");
		}
		else
		{	
			snowSpawnPoint = SnowRootPoint.spawnPoints;
		}


		//check mission objects are null or not//
		if(totalGoldCoins == null)
		{
			Debug.Log("Text is NULL");
		}
		else
		{
			//Showing Total Golds
			totalGoldCoins.text = PlayerPrefsPlus.Instance.GetString(EKeys.KEY_TOTAL_GOLDCOIN.ToString());
		}

		if(totalCandy == null)
		{
			Debug.Log("Text is NULL");
		}
		else
		{
			totalCandy.text = PlayerPrefsPlus.Instance.GetString(EKeys.KEY_TOTAL_CANDY.ToString());
		}

		if(objStartMission == null)
		{
			Debug.Log("Obj is NULL");
		}

		if(rewardCoins == null)
		{
			Debug.Log("Text is NULL");
		}

		if(rewardCandy == null)
		{
			Debug.Log("Text is NULL");
		}

		if(rewardXp == null)
		{
			Debug.Log("Text is NULL");
		}

		if(imagePopupBanner == null)
		{
			Debug.Log("Image is NULL");
		}

		//check data
		if(imageData.Length <= 0)
		{
			Debug.Log("Data is NULL");
		}


		//show mission count according to the current_dream
		missionCount = MissionCountToShow();

		// missionCount must already be set and the spawn arrays copied, because generation reads
		// both. The Invoke below finds ShowDialogue by its name, so renaming that method stops the
		// dialogue canvas from opening after 1.2 seconds.
		GenerateNewMissions();

		//Show dialogue
		Invoke("ShowDialogue", 1.2f);
	}

	/// <summary>
	/// Walks slots 0 to missionCount - 1. When fewer than missionCount are active, every inactive
	/// slot is reset, filled with new scene, mode, spawn count, timer, position and rewards, then
	/// marked active; when enough are active, inactive slots in range are skipped and get no
	/// button. In both branches an active slot keeps its scene, mode and position but has enemy
	/// level and rewards recomputed from the current player level, and every slot that ends up
	/// active gets one map button.
	/// </summary>
	private void GenerateNewMissions()
	{
		int playerLevel = PlayerPrefsPlus.Instance.GetInt(EKeys.KEY_PLAYER_LEVEL.ToString());

		// The result only decides which branch runs below; it is not used otherwise.
		int activeCount = GameManager.Instance.LevelManagerRef.GetActiveMissions(missionCount);

		if(activeCount < missionCount)
		{
			for(int i = 0; i < missionCount; i++)
			{
				LevelBase _levelBase =  GameManager.Instance.LevelManagerRef.GetLevelInfoByIndex(i);

				if(!_levelBase.isActive)
				{
					_levelBase.Reset();
					// The scene is chosen first because the hud position and button sprite depend
					// on it; GetValidSceneId avoids scenes already held by active slots.
					_levelBase.sceneId =  (EScenes) GetValidSceneId();
					_levelBase.enemyLevel = playerLevel;

					//get mode
					_levelBase.levelMode = (ELevelMode)GetValidLevelMode();
	
					//get survival_timer
					if(_levelBase.levelMode == ELevelMode.LEVEL_MODE_SURVIVAL)
					{
						// Survival time grows linearly with enemy level: sqrt(10π) ≈ 5.605, so
						// level 1 gives 60 + 5 = 65 and level 10 gives 60 + 56 = 116.
						_levelBase.survivalTimer = 60 + (int)(Mathf.Sqrt((Mathf.PI * 10)) * _levelBase.enemyLevel);
					}
					else
					{
						_levelBase.survivalTimer = 0;
					}

					//get spawn count
					if(_levelBase.levelMode != ELevelMode.LEVEL_MODE_SURVIVAL)
						_levelBase.spawnCount = Random.Range(GetMinSpawnCount(), GetMaxSpawnCount());
					else
						_levelBase.spawnCount = 0;

					//checking boss mode
					if(_levelBase.levelMode ==  ELevelMode.LEVEL_MODE_BOSSFIGHT)
					{
							// isBossMode follows only the mode chosen here; isBossModeAvailable
							// and the reward formulas read this flag, not levelMode.
							_levelBase.isBossMode = true;
					}
					else
					{
							_levelBase.isBossMode = false;
					}

					//get HudPositions
					_levelBase.hudPosition = GetValidHudPosition(_levelBase.sceneId);

					//get rewards
					_levelBase.rewardCoins = GetRewardCoins(playerLevel, _levelBase.isBossMode);
					_levelBase.rewardCandy = GetRewardCandy(playerLevel, _levelBase.isBossMode);
					_levelBase.rewardXP = GetRewardXp(playerLevel, _levelBase.isBossMode);
					
					//set flags
					_levelBase.isPlaying = false;
					// GenerateNewMissions leaves an active slot's scene, mode and position as they
					// are, and GetValidSceneId treats its scene as taken.
					_levelBase.isActive = true;
					
					//Instantiate Button
					CreateButton(_levelBase.sceneId, _levelBase.levelMode, _levelBase.hudPosition);
				}
				else
				{
					// Already active slot: only enemy level and rewards follow the current player
					// level; scene, mode, spawn count and position stay as stored.
					_levelBase.enemyLevel = playerLevel;
					
					//get rewards
					_levelBase.rewardCoins = GetRewardCoins(playerLevel, _levelBase.isBossMode);
					_levelBase.rewardCandy = GetRewardCandy(playerLevel, _levelBase.isBossMode);
					_levelBase.rewardXP = GetRewardXp(playerLevel, _levelBase.isBossMode);
					
					CreateButton(_levelBase.sceneId, _levelBase.levelMode, _levelBase.hudPosition);
				}
			}
		}
		else
		{
			//just create button
			for(int i = 0; i < missionCount; i++)
			{
				LevelBase _levelBase =  GameManager.Instance.LevelManagerRef.GetLevelInfoByIndex(i);
				// Inactive slots are skipped in this branch and get no button.
				if(_levelBase.isActive)
				{
					_levelBase.enemyLevel = playerLevel;
					
					//get rewards
					_levelBase.rewardCoins = GetRewardCoins(playerLevel, _levelBase.isBossMode);
					_levelBase.rewardCandy = GetRewardCandy(playerLevel, _levelBase.isBossMode);
					_levelBase.rewardXP = GetRewardXp(playerLevel, _levelBase.isBossMode);


					CreateButton(_levelBase.sceneId, _levelBase.levelMode, _levelBase.hudPosition);

				}
			}
		}
	}

	/// <summary>
	/// Instantiates the ButtonMap prefab from a Resources folder under canvasParent, places it at
	/// the given world position with z set to 0 and scales it by 1.2. The prefab needs a child
	/// named Button whose children include ImageLoc and TextMode, otherwise FindChild returns null
	/// and the GetComponent call on it throws.
	/// </summary>
	private void CreateButton(EScenes _sceneId, ELevelMode _mode, Vector2 _pos)
	{
		GameObject obj = Instantiate(Resources.Load("ButtonMap")) as GameObject;
		obj.transform.SetParent(canvasParent.transform);
		// Position is set after parenting and in world space, so the parent's transform does not
		// offset it.
		obj.transform.position = _pos;
		obj.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
		
		Button btn = obj.transform.FindChild("Button").GetComponent<Button>();
		AddListner(btn,(int)_sceneId);
		Image img = btn.transform.FindChild("ImageLoc").GetComponent<Image>();
		img.sprite = GetValidButtonSprite(_sceneId);
		Text txt = btn.transform.FindChild("TextMode").GetComponent<Text>();
		txt.text = GetValidMode(_mode);
	}

	/// <summary>
	/// Adds the listner.
	/// </summary>
	/// <param name="_btn">_btn.</param>
	/// <param name="_val">_val.</param>
	private void AddListner(Button _btn, int _val)
	{
		// The lambda captures the _val parameter, so each button keeps its own scene id rather
		// than sharing one value.
		_btn.onClick.AddListener(() => PlayLevelClicked(_val));
	}

	/// <summary>
	/// Returns a random sprite from the first imageData entry for the scene, or null when no entry
	/// matches.
	/// </summary>
	private Sprite GetValidButtonSprite(EScenes _sceneId)
	{
		Sprite _sprite = null;

		for(int i = 0; i < imageData.Length; i++)
		{
			if(imageData[i].sceneId == _sceneId)
			{
				int _index = Random.Range(0, imageData[i].buttonImages.Length);
				_sprite = imageData[i].buttonImages[_index];
				break;
			}
		}

		return _sprite;
	}
	
	/// <summary>
	/// Returns the localized label for the mode from its I2 Localization term, or null for a mode
	/// not listed here.
	/// </summary>
	private string GetValidMode(ELevelMode _mode)
	{
		string _text = null;
		
		if(_mode.Equals(ELevelMode.LEVEL_MODE_KILLALL))
		{
			_text = ScriptLocalization.Get("modekillall");
		}
		else if(_mode.Equals(ELevelMode.LEVEL_MODE_SURVIVAL))
		{
			_text = ScriptLocalization.Get("modesurvival");
		}
		else if(_mode.Equals(ELevelMode.LEVEL_MODE_BOSSFIGHT))
		{
			_text = ScriptLocalization.Get("modebossfight");
		}
		
		return _text;
	}

	/// <summary>
	/// Spawn range used with the exclusive int Random.Range: both bounds add the same 2·sqrt(level)
	/// term, so a new mission gets one of three counts. Level 4: sqrt is 2, min 6, max 9, count 6,
	/// 7 or 8; level 0 gives 2 to 4.
	/// </summary>
	private int GetMinSpawnCount()
	{
		int _playerLevel = PlayerPrefsPlus.Instance.GetInt(EKeys.KEY_PLAYER_LEVEL.ToString());
		return (2 + (int)(Mathf.Sqrt(_playerLevel) * 2));
	}
	
	private int GetMaxSpawnCount()
	{
		int _playerLevel = PlayerPrefsPlus.Instance.GetInt(EKeys.KEY_PLAYER_LEVEL.ToString());
		return (5 + (int)(Mathf.Sqrt(_playerLevel) * 2));
	}

	private int GetSurvivalTimer()
	{
		int _playerLevel = PlayerPrefsPlus.Instance.GetInt(EKeys.KEY_PLAYER_LEVEL.ToString());
		return (30 + (int)(_playerLevel * Mathf.PI));
	}

	private Sprite GetValidPopupSprite(EScenes _sceneId)
	{
		Sprite _sprite = null;

		for(int i = 0; i < imageData.Length; i++)
		{
			if(imageData[i].sceneId == _sceneId)
			{
				_sprite = imageData[i].popupImage;
			}
		}

		return _sprite;
	}

	/// <summary>
	/// Draws a scene id starting at 1: while the current dream is 3 or less only 1 to missionCount,
	/// later 1 to GameConstants.playableScenes. If an active shown slot already has that id, it
	/// redraws and restarts the scan from slot 0, so the result differs from every active shown
	/// slot's scene. Example: dream 2 gives two slots, and with slot 0 active on scene 1 the draws
	/// repeat until 2 comes up.
	/// </summary>
	private int GetValidSceneId()
	{
		int currentDream = PlayerPrefsPlus.Instance.GetInt(EKeys.KEY_CURRENT_DREAM.ToString());
		int _scenetoAssign = -1;
		if(currentDream <= 3)
		{
			_scenetoAssign = 1 + Random.Range(0, missionCount);
		}
		else if(currentDream > 3)
		{
			_scenetoAssign = 1 + Random.Range(0, GameConstants.playableScenes);
		}

		LevelBase[] levelInfo = GameManager.Instance.LevelManagerRef.GetAllLevelInfo();
		//generate New value for same numbers
		int i = 0;
		// Restarting at i = 0 after each redraw checks the new value against every slot again, not
		// just the remaining ones.
		while(i < missionCount)
		{
			if((_scenetoAssign == ((int)levelInfo[i].sceneId)) && (levelInfo[i].isActive))
			{
				if(currentDream <= 3)
				{
					_scenetoAssign = 1 + Random.Range(0, missionCount);
				}
				else if(currentDream > 3)
				{
					_scenetoAssign = 1 + Random.Range(0, GameConstants.playableScenes);
				}
				i = 0;
			}
			else
			{
				i++;
			}
		}

		return _scenetoAssign;
	}

	/// <summary>
	/// Boss mode is chosen when the dream is a multiple of 5 and no shown slot has isBossMode set.
	/// Otherwise dreams 1 and 2 give 0, dreams above 2 give 0 or 1 because the int Random.Range
	/// excludes its max, and a dream of 0 or below that is not a boss case keeps 0.
	/// </summary>
	private int GetValidLevelMode()
	{
		int currentDream = PlayerPrefsPlus.Instance.GetInt(EKeys.KEY_CURRENT_DREAM.ToString());
		int _modeToAssign = 0;
		
		if(((currentDream % 5) == 0) && !isBossModeAvailable()) //boss level arrives every 5th dream
		{
			_modeToAssign = (int)ELevelMode.LEVEL_MODE_BOSSFIGHT;
		}
		else if(currentDream > 0 && currentDream <= 2)
		{
			_modeToAssign = 0 + Random.Range(0, 1); //Mode KILLALL only
		}
		else if(currentDream > 2)
		{
			_modeToAssign = 0 + Random.Range(0, 2); //Modes KILLALL and SURVIVAL
		}
		
		return _modeToAssign; 
	}

	/// <summary>
	/// Picks a random spawn point of the scene's root and returns its world position as a Vector2,
	/// dropping z; a scene outside the six handled here gets Vector2.zero.
	/// </summary>
	private Vector2 GetValidHudPosition(EScenes _sceneId)
	{		
		Vector2 _pos  = Vector2.zero;
		if(_sceneId == EScenes.SCENE_BARNYARD)
		{
			_pos = barnyardSpawnPoint[Random.Range(0, barnyardSpawnPoint.Length)].transform.position;
		}
		else if(_sceneId == EScenes.SCENE_SWAMP)
		{
			_pos = swampSpawnPoint[Random.Range(0, swampSpawnPoint.Length)].transform.position;
		}
		else if(_sceneId == EScenes.SCENE_CRYSTALMINE)
		{
			_pos = crystalSpawnPoint[Random.Range(0, crystalSpawnPoint.Length)].transform.position;
		}
		else if(_sceneId == EScenes.SCENE_ALIENWORLD)
		{
			_pos = alienSpawnPoint[Random.Range(0, alienSpawnPoint.Length)].transform.position;
		}
		else if(_sceneId == EScenes.SCENE_DESERT)
		{
			_pos = desertSpawnPoint[Random.Range(0, desertSpawnPoint.Length)].transform.position;
		}
		else if(_sceneId == EScenes.SCENE_SNOW)
		{
			_pos = snowSpawnPoint[Random.Range(0, snowSpawnPoint.Length)].transform.position;
		}
		
		return _pos;
	}

	/// <summary>
	/// True when any of the first missionCount slots has isBossMode set, whether that slot is
	/// active or not.
	/// </summary>
	private bool isBossModeAvailable()
	{
		LevelBase[] levelInfo = GameManager.Instance.LevelManagerRef.GetAllLevelInfo();
		bool _isBossFightAvailable = false;
		for(int i = 0; i < missionCount; i++)
		{
			if(levelInfo[i].isBossMode)
			{
				_isBossFightAvailable = true;
			}
		}

		return _isBossFightAvailable;
	}

	/// <summary>
	/// Missions the count to show.
	/// </summary>
	/// <returns>The count to show.</returns>
	public int MissionCountToShow()
	{
		// Maps the stored dream to a slot count: 1 gives 1, 2 to 3 give 2, above 3 give 3, and 0
		// or below gives 0, in which case no buttons are made. The local missionCount shadows the
		// field; Start assigns the result to it.
		int currentDream = PlayerPrefsPlus.Instance.GetInt(EKeys.KEY_CURRENT_DREAM.ToString());
		int missionCount = 0;
		if(currentDream > 0 && currentDream <= 1)
		{
			missionCount = 1;
		}
		else if(currentDream > 1 && currentDream <= 3)
		{
			missionCount = 2;
		}
		else if(currentDream > 3)
		{
			missionCount = 3;
		}
		return missionCount;
	}

	/// <summary>
	/// Plays the level clicked.
	/// </summary>
	/// <param name="_sceneId">Scene id.</param>
	public void PlayLevelClicked(int _sceneId)
	{
		if(PlayerPrefsPlus.Instance.GetBool(EKeys.KEY_SFX.ToString()))
		{
			SoundManager.Instance.PlaySfxSound(EGameSfx.SOUND_SFX_CLICK, 1);
		}

		//show the popup for active mission
		sceneToPlay = _sceneId;
		// The stored level info is what the popup shows; StartMissionClicked uses only
		// sceneToPlay.
		levelBase =   GameManager.Instance.LevelManagerRef.GetLevelInfo(sceneToPlay);
		ShowStartMissionPopup();
	}

	/// <summary>
	/// Starts the mission clicked.
	/// </summary>
	public void StartMissionClicked()
	{
		// The scene loads only when the level manager accepts the id; otherwise the click does
		// nothing and the popup stays open.
		if(GameManager.Instance.LevelManagerRef.SetLevelToPlay(sceneToPlay))
		{
			if(PlayerPrefsPlus.Instance.GetBool(EKeys.KEY_SFX.ToString()))
			{
				SoundManager.Instance.PlaySfxOneShot(EGameSfx.SOUND_SFX_CLICK, 1);
			}
			Fader.Instance.FadeAndLoad(sceneToPlay, true);
		}
	}

	private void ShowStartMissionPopup()
	{
		// levelBase must have been set by PlayLevelClicked; the banner comes from imageData by the
		// same scene id and is null when no entry matches.
		objStartMission.SetActive(true);
		imagePopupBanner.sprite = GetBannerPopUpImage(sceneToPlay);
		rewardCoins.text = levelBase.rewardCoins.ToString();
		rewardCandy.text = levelBase.rewardCandy.ToString();
		rewardXp.text = levelBase.rewardXP.ToString();
	}

	/// <summary>
	/// Closes the mission popup.
	/// </summary>
	public void CloseMissionPopup()
	{
		if(PlayerPrefsPlus.Instance.GetBool(EKeys.KEY_SFX.ToString()))
		{
			SoundManager.Instance.PlaySfxSound(EGameSfx.SOUND_SFX_CLICK, 1);
		}
		objStartMission.SetActive(false);
	}

	/// <summary>
	/// Gets the banner popup image.
	/// </summary>
	/// <returns>The banner popup image.</returns>
	/// <param name="_scene">Scene.</param>
	private Sprite GetBannerPopUpImage(int _scene)
	{
		Sprite _popupImage = null;

		for(int i = 0; i < imageData.Length; i++)
		{
			if((int)imageData[i].sceneId == _scene)
			{
				_popupImage = imageData[i].popupImage;
				break;
			}
		}

		return _popupImage;
	}

	/// <summary>
	/// Gets the reward coins.
	/// </summary>
	/// <returns>The reward coins.</returns>
	/// <param name="_level">_level.</param>
	private int GetRewardCoins(int _level, bool _isBossMode)
	{
		// The int cast applies to the square root before multiplying. Level 4: sqrt 400 = 20, boss
		// 750 + 1000 = 1750, normal 250 + 900 = 1150; level 3: sqrt 300 ≈ 17.3, truncated to 17,
		// normal 250 + 765 = 1015.
		int _coins;
		if(_isBossMode)
		{
			_coins = (750 + (int)Mathf.Sqrt((_level * 100)) * 50);
		}
		else
		{
			_coins = (250 + (int)Mathf.Sqrt((_level * 100)) * 45);
		}

		return _coins;
	}

	/// <summary>
	/// Gets the reward candy.
	/// </summary>
	/// <returns>The reward candy.</returns>
	/// <param name="_level">_level.</param>
	private int GetRewardCandy(int _level, bool _isBossMode)
	{
		// Normal missions divide the level by 5 in integers first, so levels 0 to 4 give 1 candy
		// and level 20 gives 1 + 2 = 3; a boss at level 20 gives 1 + 4 = 5.
		int _candy;
		if(_isBossMode)
		{
			_candy = 1 + (int)Mathf.Sqrt((_level));
		}
		else
		{
			_candy = 1 + (int)Mathf.Sqrt((_level/5));
		}
		
		return _candy;
	}

	/// <summary>
	/// Gets the reward xp.
	/// </summary>
	/// <returns>The reward xp.</returns>
	/// <param name="_level">_level.</param>
	private int GetRewardXp(int _level, bool _isBossMode)
	{
		// Both use sqrt(level × 100) truncated, about 10·sqrt(level): level 4 gives 20, so 70 for
		// a boss and 30 otherwise.
		int _xp;
		if(_isBossMode)
		{
			_xp = 50 + (int)Mathf.Sqrt((_level * 100));
		}
		else
		{
			_xp = 10 + (int)Mathf.Sqrt((_level * 100));
		}
		
		return _xp;
	}

	private void ShowDialogue()
	{
		// Runs through Invoke from Start, 1.2 seconds after the map is set up.
		dialogueCanvas.SetActive(true);
	}

	/// <summary>
	/// Backs the clicked.
	/// </summary>
	public void BackClicked()
	{
		if(PlayerPrefsPlus.Instance.GetBool(EKeys.KEY_SFX.ToString()))
		{
			SoundManager.Instance.PlaySfxSound(EGameSfx.SOUND_SFX_CLICK, 1);
		}
		// Loads the main menu through the fader.
		Fader.Instance.FadeAndLoad((int)EScenes.SCENE_MAINMENU);
	}
}

/// <summary>
/// Image data.
/// </summary>
[System.Serializable]
public class ImageData
{
	/// <summary>
	/// Scene the sprites belong to; matched against slot scene ids and against the clicked scene id
	/// cast to int.
	/// </summary>
	public EScenes sceneId;
	public Sprite[] buttonImages;
	public Sprite popupImage;
}
