/*
 * Drives the main menu: Start starts the music, shows the stored coin and candy totals, hides the
 * reset confirmation and puts the arrow on the last menu entry. The game-menu buttons play a click
 * when SFX is on and fade into another scene, guarded by bClicked so only one such click is acted
 * on; the settings button uses the same guard and only closing settings clears it. Sub-screens
 * switch through SetScreen, which leaves at most one menuScreen entry active, and the music, SFX
 * and reset handlers call GameManager and then refresh the switch images.
 */
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;

public class MenuController : MonoBehaviour 
{
	/// <summary>
	/// Set by the scene-loading buttons and SettingsClicked and cleared only by
	/// SettingsCloseClicked; while true, those guarded buttons ignore clicks.
	/// </summary>
	private bool bClicked;
	[SerializeField] private GameObject arrowRef;
	/// <summary>
	/// Entries whose arrow point and fade image SpawnArrow uses; the last entry is the one
	/// highlighted at start.
	/// </summary>
	public MenuData[] menuDataList;
	public Text totalGoldCoins;
	public Text totalCandy;
	/// <summary>
	/// Indexed by EMenuScreen values, so the array order must be settings, credits, languages,
	/// help.
	/// </summary>
	[SerializeField] private GameObject[] menuScreen;
	[SerializeField] private GameObject messageScreenRef;
	[SerializeField] private SwitchImage switchMusicRef;
	[SerializeField] private SwitchImage switchSfxRef;
	
	/// <summary>
	/// Missing or empty references are only logged; SpawnArrow still runs at the end and needs
	/// arrowRef and a non-empty menuDataList.
	/// </summary>
	void Start () 
	{
		GameManager.Instance.StartGameMusic();
		//Check Arrow Object
		if(arrowRef == null)
		{
			Debug.LogError("Arrow is NULL");
		}

		//Check Data;
		if(menuDataList.Length <= 0)
		{
			Debug.Log("Position is NULL");
		}

		if(totalGoldCoins == null)
		{
			Debug.Log("Text is NULL");
		}
		else
		{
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

		if(menuScreen.Length <= 0)
		{
			Debug.Log("menuSCreen is NULL");
		}

		if(messageScreenRef == null)
		{
			Debug.Log("MessageScreen is NULL");
		}
		else
		{
			messageScreenRef.SetActive(false);
		}

		if(switchMusicRef == null)
		{
			Debug.Log("SwitchMusic is NULL");
		}

		if(switchSfxRef == null)
		{
			Debug.Log("SwitchSfx is NULL");
		}

		//Spawn Arrow
		SpawnArrow();
	}

	/// <summary>
	/// Spawns the arrow.
	/// </summary>
	private void SpawnArrow()
	{
		// Starts on the last entry, so the list needs at least one entry.
		int _selectedPos = menuDataList.Length - 1;
		arrowRef.transform.position = menuDataList[_selectedPos].arrowPoints.transform.position;
		for(int i = 0; i < menuDataList.Length; i++)
		{
			if(i == _selectedPos)
			{
				// Only the selected entry's image fades; every other one is set to FADE_STOP.
				menuDataList[_selectedPos].fadeImage.fadeState = EFade.FADE_START;
			}
			else
			{
				menuDataList[i].fadeImage.fadeState = EFade.FADE_STOP;
			}
		}
	}

	/// <summary>
	/// Sets the screen at the enum's index to _value and deactivates all others, so passing false
	/// hides every screen.
	/// </summary>
	private void SetScreen(EMenuScreen _screen, bool _value)
	{
		for(int i = 0; i < menuScreen.Length; i++)
		{
			if(i == (int)_screen)
			{
				menuScreen[i].SetActive(_value);
			}
			else
			{
				menuScreen[i].SetActive(false);
			}
		}
	}

	#region GAME_MENU

	/// <summary>
	/// Rays the clicked.
	/// </summary>
	public void RayClicked()
	{
		// The first accepted click locks all guarded buttons, so a second tap while the fade runs
		// doesn't start another load.
		if(!bClicked)
		{
			bClicked = true;
			if(PlayerPrefsPlus.Instance.GetBool(EKeys.KEY_SFX.ToString()))
			{
				SoundManager.Instance.PlaySfxSound(EGameSfx.SOUND_SFX_CLICK, 1);
			}
			Fader.Instance.FadeAndLoad((int)EScenes.SCENE_CHARACTERSTATS);
		}
	}

	/// <summary>
	/// Piggies the clicked.
	/// </summary>
	public void PiggyClicked()
	{
		if(!bClicked)
		{
			bClicked = true;
			if(PlayerPrefsPlus.Instance.GetBool(EKeys.KEY_SFX.ToString()))
			{
				SoundManager.Instance.PlaySfxSound(EGameSfx.SOUND_SFX_CLICK, 1);
			}
			Fader.Instance.FadeAndLoad((int)EScenes.SCENE_INAPP);
		}
	}

	/// <summary>
	/// Ribbons the clicked.
	/// </summary>
	public void RibbonClicked()
	{
		if(!bClicked)
		{
			bClicked = true;
			if(PlayerPrefsPlus.Instance.GetBool(EKeys.KEY_SFX.ToString()))
			{
				SoundManager.Instance.PlaySfxSound(EGameSfx.SOUND_SFX_CLICK, 1);
			}
			Fader.Instance.FadeAndLoad((int)EScenes.SCENE_ACHIEVEMENTS);
		}
	}

	/// <summary>
	/// Toies the clicked.
	/// </summary>
	public void ToyBoxClicked()
	{
		if(!bClicked)
		{
			bClicked = true;
			if(PlayerPrefsPlus.Instance.GetBool(EKeys.KEY_SFX.ToString()))
			{
				SoundManager.Instance.PlaySfxSound(EGameSfx.SOUND_SFX_CLICK, 1);
			}
			Fader.Instance.FadeAndLoad((int)EScenes.SCENE_INVENTORY);
		}
	}

	/// <summary>
	/// Computers the clicked.
	/// </summary>
	public void ComputerClicked()
	{
		if(!bClicked)
		{
			bClicked = true;
			if(PlayerPrefsPlus.Instance.GetBool(EKeys.KEY_SFX.ToString()))
			{
				SoundManager.Instance.PlaySfxSound(EGameSfx.SOUND_SFX_CLICK, 1);
			}
			Fader.Instance.FadeAndLoad((int)EScenes.SCENE_MAPSELECTION);
		}
	}
	#endregion

	#region SETTINGS_MENU

	/// <summary>
	/// Settingses the clicked.
	/// </summary>
	public void SettingsClicked()
	{
		if(!bClicked)
		{
			bClicked = true;
			if(PlayerPrefsPlus.Instance.GetBool(EKeys.KEY_SFX.ToString()))
			{
				SoundManager.Instance.PlaySfxSound(EGameSfx.SOUND_SFX_CLICK, 1);
			}
			// Opening settings leaves bClicked true, so the scene buttons ignore clicks until
			// SettingsCloseClicked.
			SetScreen(EMenuScreen.CANVAS_SETTINGS, true);
		}
	}

	/// <summary>
	/// Musics the toggle.
	/// </summary>
	public void MusicToggle()
	{
		if(PlayerPrefsPlus.Instance.GetBool(EKeys.KEY_SFX.ToString()))
		{
			SoundManager.Instance.PlaySfxSound(EGameSfx.SOUND_SFX_CLICK, 1);
		}
		// HandleMusic runs first and the switch then refreshes its sprite for SOUND_MUSIC.
		GameManager.Instance.HandleMusic();
		switchMusicRef.SetState(ESprite.SOUND_MUSIC);
	}

	/// <summary>
	/// Sfxs the toggle.
	/// </summary>
	public void SfxToggle()
	{
		// The click follows the setting as it was before the toggle, so turning SFX off still
		// clicks and turning it on is silent.
		if(PlayerPrefsPlus.Instance.GetBool(EKeys.KEY_SFX.ToString()))
		{
			SoundManager.Instance.PlaySfxSound(EGameSfx.SOUND_SFX_CLICK, 1);
		}

		GameManager.Instance.HandleSfx();
		switchSfxRef.SetState(ESprite.SOUND_SFX);
	}

	/// <summary>
	/// Reviews the clicked.
	/// </summary>
	public void ReviewClicked()
	{
		if(PlayerPrefsPlus.Instance.GetBool(EKeys.KEY_SFX.ToString()))
		{
			SoundManager.Instance.PlaySfxSound(EGameSfx.SOUND_SFX_CLICK, 1);
		}
		Application.OpenURL("market://details?id=com.example.spookyrealm");
	}

	/// <summary>
	/// Languageses the clicked.
	/// </summary>
	public void LanguagesClicked()
	{
		if(PlayerPrefsPlus.Instance.GetBool(EKeys.KEY_SFX.ToString()))
		{
			SoundManager.Instance.PlaySfxSound(EGameSfx.SOUND_SFX_CLICK, 1);
		}
		// Languages, credits and help open without the bClicked guard and leave it unchanged;
		// their close handlers return to settings.
		SetScreen(EMenuScreen.CANVAS_LANGUAGES, true);
	}

	/// <summary>
	/// Creditses the clicked.
	/// </summary>
	public void CreditsClicked()
	{
		if(PlayerPrefsPlus.Instance.GetBool(EKeys.KEY_SFX.ToString()))
		{
			SoundManager.Instance.PlaySfxSound(EGameSfx.SOUND_SFX_CLICK, 1);
		}
		SetScreen(EMenuScreen.CANVAS_CREDITS, true);
	}

	/// <summary>
	/// Mores the games clicked.
	/// </summary>
	public void MoreGamesClicked()
	{
		if(PlayerPrefsPlus.Instance.GetBool(EKeys.KEY_SFX.ToString()))
		{
			SoundManager.Instance.PlaySfxSound(EGameSfx.SOUND_SFX_CLICK, 1);
		}
		Application.OpenURL("https://play.google.com/store/apps/dev?id=0000000000000000000");
	}

	/// <summary>
	/// Resets the game clicked.
	/// </summary>
	public void ResetGameClicked()
	{
		if(PlayerPrefsPlus.Instance.GetBool(EKeys.KEY_SFX.ToString()))
		{
			SoundManager.Instance.PlaySfxSound(EGameSfx.SOUND_SFX_CLICK, 1);
		}
		// Only shows the confirmation; the reset itself happens in ResetYesClicked.
		messageScreenRef.SetActive(true);
	}

	public void HelpClicked()
	{
		if(PlayerPrefsPlus.Instance.GetBool(EKeys.KEY_SFX.ToString()))
		{
			SoundManager.Instance.PlaySfxSound(EGameSfx.SOUND_SFX_CLICK, 1);
		}
		SetScreen(EMenuScreen.CANVAS_HELP, true);
	}
	#endregion

	public void LeaderboardClicked()
	{
		// Unlike the other handlers, plays no click sound and has no bClicked guard.
		GameCenterManager.Instance.ShowScoreLeaderboard();
	}

	/// <summary>
	/// Tutorials the clicked.
	/// </summary>
	public void TutorialClicked()
	{
		if(PlayerPrefsPlus.Instance.GetBool(EKeys.KEY_SFX.ToString()))
		{
			SoundManager.Instance.PlaySfxSound(EGameSfx.SOUND_SFX_CLICK, 1);
		}
		Fader.Instance.FadeAndLoad((int)EScenes.SCENE_TUTORIAL, true);
	}

	/// <summary>
	/// Resets the yes clicked.
	/// </summary>
	public void ResetYesClicked()
	{
		if(PlayerPrefsPlus.Instance.GetBool(EKeys.KEY_SFX.ToString()))
		{
			SoundManager.Instance.PlaySfxSound(EGameSfx.SOUND_SFX_CLICK, 1);
		}
		//reset game and close the message screen
		messageScreenRef.SetActive(false);
		GameManager.Instance.ResetAllNewUser();
		GameManager.Instance.StartGameMusic();
		// Both switch images are refreshed only after ResetAllNewUser and StartGameMusic have run.
		switchMusicRef.SetState(ESprite.SOUND_MUSIC);
		switchSfxRef.SetState(ESprite.SOUND_SFX);
	}

	/// <summary>
	/// Resets the no clicked.
	/// </summary>
	public void ResetNoClicked()
	{
		if(PlayerPrefsPlus.Instance.GetBool(EKeys.KEY_SFX.ToString()))
		{
			SoundManager.Instance.PlaySfxSound(EGameSfx.SOUND_SFX_CLICK, 1);
		}
		messageScreenRef.SetActive(false);
	}
	
	#region CLOSE_SCREEN_EVENTS
	
	/// <summary>
	/// Settingses the close clicked.
	/// </summary>
	public void SettingsCloseClicked()
	{
		if(PlayerPrefsPlus.Instance.GetBool(EKeys.KEY_SFX.ToString()))
		{
			SoundManager.Instance.PlaySfxSound(EGameSfx.SOUND_SFX_CLICK, 1);
		}

		// The only place bClicked is cleared, which re-enables the scene buttons and the settings
		// button.
		bClicked = false;
		SetScreen(EMenuScreen.CANVAS_SETTINGS, false);
	}

	/// <summary>
	/// Shares the clicked.
	/// </summary>
	public void ShareClicked()
	{
		if(PlayerPrefsPlus.Instance.GetBool(EKeys.KEY_SFX.ToString()))
		{
			SoundManager.Instance.PlaySfxSound(EGameSfx.SOUND_SFX_CLICK, 1);
		}

		// Sharing is skipped when no ShareGameController instance is set; the text and link come
		// from the localized sharemessage and shareandroidurl terms.
		if(ShareGameController.controller != null)
		{
			ShareGameController.controller.shareURL(ScriptLocalization.Get("sharemessage"), ScriptLocalization.Get("shareandroidurl"));
		}
	}

	/// <summary>
	/// Languageses the close clicked.
	/// </summary>
	public void LanguagesCloseClicked()
	{
		if(PlayerPrefsPlus.Instance.GetBool(EKeys.KEY_SFX.ToString()))
		{
			SoundManager.Instance.PlaySfxSound(EGameSfx.SOUND_SFX_CLICK, 1);
		}

		// Returning to settings also hides the languages screen, since SetScreen deactivates every
		// other entry.
		SetScreen(EMenuScreen.CANVAS_SETTINGS, true);
	}

	public void HelpCloseClicked()
	{
		if(PlayerPrefsPlus.Instance.GetBool(EKeys.KEY_SFX.ToString()))
		{
			SoundManager.Instance.PlaySfxSound(EGameSfx.SOUND_SFX_CLICK, 1);
		}
		//disable help screen and back to settings screen
		SetScreen(EMenuScreen.CANVAS_SETTINGS, true);
	}

	/// <summary>
	/// Creditses the close clicked.
	/// </summary>
	public void CreditsCloseClicked()
	{
		Debug.Log("Credits Close clicked");
		if(PlayerPrefsPlus.Instance.GetBool(EKeys.KEY_SFX.ToString()))
		{
			SoundManager.Instance.PlaySfxSound(EGameSfx.SOUND_SFX_CLICK, 1);
		}

		SetScreen(EMenuScreen.CANVAS_SETTINGS, true);
	}
	#endregion

	/// <summary>
	/// Values are indexes into menuScreen.
	/// </summary>
	private enum EMenuScreen
	{
		CANVAS_SETTINGS = 0,
		CANVAS_CREDITS = 1,
		CANVAS_LANGUAGES = 2,
		CANVAS_HELP = 3,
	}
}

/// <summary>
/// Menu data.
/// </summary>
[System.Serializable]
public class MenuData
{
	/// <summary>
	/// Image faded by SpawnArrow when this entry is selected, and the point the arrow moves to.
	/// </summary>
	public FadeInOutImage fadeImage;
	public RectTransform arrowPoints;
}
