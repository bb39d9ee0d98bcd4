// One test per feature of the game, played through the host's scenes and typed commands (examples/Play) as a
// player would, asserting what the player sees (texts, screens, scene) or keeps (saved values).
using System;
using System.Linq;
using Billing;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// xUnit makes a new instance for each test, so the GameTest constructor boots each one on an empty
/// save folder. Prefs a test writes before Menu() or a Boot are what the scenes read when they
/// start. Scene numbers are compared raw: 10 is loading, 11 the main menu, 13 the map, and 1 to 6 a
/// mission world.
/// </summary>
public class PlayTests : GameTest
{
	static int Scene { get { return EngineHost.SceneIndex; } }

	/// <summary>
	/// Only active objects count, so a hidden canvas gives null; with several active objects of one
	/// name, the first in EngineHost.Objects wins.
	/// </summary>
	static GameObject Find(string name)
	{
		return EngineHost.Objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
	}

	/// <summary>
	/// A deactivated or destroyed object reads as not shown.
	/// </summary>
	static bool Shows(string name)
	{
		return Find(name) != null;
	}

	// What `screen` prints for this object ("Name: text"), or null when it shows no text.
	static string Text(string name)
	{
		string prefix = name + ": ";
		// Each call runs `screen` afresh, so it reflects the current frame. The ": " in the prefix
		// keeps "TextGold" from matching a "TextGoldCoins: 100" line, and TrimEnd drops the '\r'
		// that splitting CRLF output on '\n' leaves behind.
		string line = Screen().Split('\n').FirstOrDefault(l => l.StartsWith(prefix));
		return line == null ? null : line.Substring(prefix.Length).TrimEnd('\r');
	}

	// The player's health bar, as `screen` shows it ("value/max").
	static float Health()
	{
		// Only the part before '/' is kept, so "87.5/100" gives 87.5. The invariant culture keeps
		// the '.' a decimal point on any machine. If HealthSlider is not shown, Text gives null
		// and Split throws.
		return float.Parse(Text("HealthSlider").Split('/')[0], System.Globalization.CultureInfo.InvariantCulture);
	}

	static string Sprite(string name)
	{
		// This throws if the object is not shown or its image has no sprite.
		return Find(name).GetComponent<Image>().sprite.name;
	}

	static AudioSource Music { get { return SoundManager.Instance.musicSource; } }

	/// <summary>
	/// This is the clip currently set on the effects source, so it names the latest sound effect,
	/// not whether it is still playing.
	/// </summary>
	static string Sfx { get { return SoundManager.Instance.sfxSource.clip.name; } }

	static bool Recorded(string start)
	{
		// This is a prefix match, so "Social.ReportScore" matches whatever score and board follow
		// it.
		return EngineHost.Records.Any(r => r.StartsWith(start));
	}

	static GameObject[] Enemies()
	{
		// A killed enemy still counts here until its object is destroyed; the Combat test picks
		// out one with Health 0 from this list.
		return EngineHost.Objects.Where(o => o.activeInHierarchy && o.GetComponent<EnemyHealth>() != null).ToArray();
	}

	// Runs the typed command until the condition holds (at most `max` times).
	static void Until(Func<bool> done, string command, int max = 200)
	{
		// The condition is checked before each run, so a command whose condition already holds is
		// never run. Example: Until(() => Shows("Player"), "wait 0.5", 20) gives up after 10 s of
		// waiting and names the command in the failure.
		for (int i = 0; i < max && !done(); i++)
			Play(command);
		Assert.True(done(), "not reached after " + max + " x " + command);
	}

	// Shoots the nearest enemy (waiting when none is there) until the condition holds.
	static void ShootUntil(Func<bool> done)
	{
		for (int i = 0; i < 300 && !done(); i++)
			if (Play("shoot").StartsWith("no enemy"))
				Play("wait 0.5");
		Assert.True(done(), "not reached by shooting");
	}

	// The main menu, through the game's loader, once its fade lets taps through.
	static void Menu()
	{
		Load(EScenes.SCENE_MAINMENU);
		// Together with the 0.5 s that Load waits, this makes 1.5 s after the load call.
		Play("wait 1");
	}

	// From the main menu: the map, the first mission, start, loading, and the world until the player is placed.
	static void StartMission()
	{
		// The map needs 1.5 s to open. "Button" opens the first mission, and the 3 s covers the
		// roughly 2 s of the loading scene that the Loading test measures.
		Play("click ButtonComputer", "wait 1.5", "click Button", "click ButtonStartMission", "wait 3");
		Assert.InRange(Scene, 1, 6);
		// The player appears only some time after the world scene loads; this allows at most 10 s.
		Until(() => Shows("Player"), "wait 0.5", 20);
	}

	[Fact]
	public void Boot_FirstLaunchWritesDefaultsPlaysIntroOpensSplashAndRestartKeepsProgress()
	{
		var manager = GameManager.Instance;
		// Boot alone, with no waiting, has already written these first-launch values.
		Assert.True(Prefs.GetBool(EKeys.KEY_FIRST_LAUNCH_DONE.ToString()));
		Assert.Equal(1, Saved(EKeys.KEY_CURRENT_DREAM));
		Assert.True(Prefs.GetBool(EKeys.KEY_SHOW_ADS.ToString()));
		Assert.True(Prefs.GetBool("GUN_COSMIC_ZAPPERIsPrimary"));
		Assert.True(Prefs.GetBool("GUN_CAP_HUNTER_RIFLELocked"));

		// Scene 0 must still hold at 2.9 s and give way to scene 7 by 3.1 s. The intro movie
		// follows within another second, leading to scene 8.
		Play("wait 2.9");
		Assert.Equal(0, Scene);
		Play("wait 0.2");
		Assert.Equal(7, Scene);
		Play("wait 1");
		Assert.Contains("PlayFullScreenMovie intro.mp4", EngineHost.Records);
		Assert.Equal(8, Scene);
		// The manager must survive every scene change as the single GameManager object.
		Assert.Same(manager, GameManager.Instance);
		Assert.Single(EngineHost.Objects, o => o.GetComponent<GameManager>() != null);

		// A second launch keeps progress.
		Prefs.SetInt(EKeys.KEY_TOTAL_GOLDCOIN.ToString(), 500);
		// GAME_SAVE_DIR is set only in the constructor, so this boot reads the same save folder.
		EngineHost.Boot(0);
		Assert.Equal(500, Saved(EKeys.KEY_TOTAL_GOLDCOIN));
		Assert.True(Prefs.GetBool("GUN_CAP_HUNTER_RIFLELocked"));

		// A save older than 2.1 gets the old-user reset: the rifle is given, progress stays.
		Prefs.SetString(EKeys.KEY_VERSION.ToString(), "2");
		EngineHost.Boot(0);
		Assert.Equal(2.1f, Prefs.GetFloat(EKeys.KEY_VERSION.ToString()));
		Assert.False(Prefs.GetBool("GUN_CAP_HUNTER_RIFLELocked"));
		Assert.Equal(500, Saved(EKeys.KEY_TOTAL_GOLDCOIN));
	}

	[Fact]
	public void Splash_LoadingThenTapToContinueLogsClicksAndOpensTutorial()
	{
		// At 4.5 s the splash is still loading and its tap button is not active yet, so the click
		// command reports that.
		Play("wait 4.5");
		Assert.Equal(8, Scene);
		Assert.Equal("Loading...", Text("TextMessage"));
		Assert.StartsWith("no active button", Play("click ButtonTap"));

		// By 9.5 s the splash invites a tap. The tap logs analytics and plays the click sound, and
		// the tutorial (scene 9) opens a second later.
		Play("wait 5");
		Assert.Equal("Tap to continue", Text("TextMessage"));
		Play("click ButtonTap");
		Assert.True(Recorded("Analytics Splash Screen Tap to Continue Clicked"));
		Assert.Equal("SOUND_SFX_CLICK", Sfx);
		Play("wait 1");
		Assert.Equal(9, Scene);
	}

	[Fact]
	public void Tutorial_StepsEnemyFailRestartsWinGivesGoldAndOpensMenu()
	{
		Load(EScenes.SCENE_TUTORIAL);
		Assert.Equal("Welcome To Tutorial Mode", Text("TextMessage"));
		// Each prompt is expected 4.1 s after the action that answers the previous one. The block
		// runs twice: first toward a loss, then toward a win.
		Action steps = () =>
		{
			Play("wait 6");
			Assert.Contains("Touch the Left Side of the", Screen());
			Play("touch move", "wait 4.1");
			Assert.Contains("Touch the Right Side of the Screen", Screen());
			Play("touch aim", "wait 4.1");
			Assert.Contains("Press the FireStick To Shoot", Screen());
			Play("shoot", "wait 4.1");
			Assert.Contains("Press Fire and Kill the Enemy", Screen());
			Play("shoot");
		};

		// Killed by the enemy: failed, a tap restarts it through loading.
		steps();
		// Hurt, the player walks away: the enemy follows and kills him.
		Until(() => Health() < 100, "wait 0.5", 40);
		Play("walk 0 -6");
		Until(() => Text("TextMessage") == "Tutorial Failed", "wait 1", 60);
		// Here a shot acts as the tap on the failure message. Loading (10) follows within a
		// second, and the tutorial reloads (9) 2.5 s later.
		Play("shoot", "wait 1");
		Assert.Equal(10, Scene);
		Play("wait 2.5");
		Assert.Equal(9, Scene);

		// Killing it: +100 gold, completed, a tap opens the main menu.
		steps();
		// The save started with no gold, so 100 is exactly the tutorial prize.
		Until(() => Text("TextMessage") == "Tutorial Completed Successfully", "shoot", 30);
		Assert.Equal(100, Saved(EKeys.KEY_TOTAL_GOLDCOIN));
		Play("shoot", "wait 1");
		Assert.Equal(11, Scene);
		Assert.Equal("100", Text("TextGoldCoins"));
	}

	[Fact]
	public void MainMenuRooms_OpenTheirScenesAndIgnoreASecondTap()
	{
		Menu();
		// Both taps fall in the same frame. Only the first counts, so the stats room (12) opens,
		// not the map.
		Play("click ButtonRay", "click ButtonComputer", "wait 1.5");
		Assert.Equal(12, Scene);
		Play("click ButtonBack", "wait 1.5");
		// Each pair is a room button and the scene it must open; every room's back button must
		// return to the main menu (11) first.
		foreach (var room in new[] { ("ButtonPiggy", 16), ("ButtonRibbon", 14), ("ButtonToyBox", 15), ("ButtonComputer", 13) })
		{
			Assert.Equal(11, Scene);
			Play("click " + room.Item1, "wait 1.5");
			Assert.Equal(room.Item2, Scene);
			Play("click ButtonBack", "wait 1.5");
		}
		Assert.Equal(11, Scene);
	}

	[Fact]
	public void Settings_SoundSwitchesSavedScreensStoreLinksShareAndReset()
	{
		Menu();
		Assert.True(Music.isPlaying);
		Play("click ButtonSettings");
		Assert.True(Shows("CanvasSettings"));

		Play("click ButtonMusic");
		Assert.False(Prefs.GetBool(EKeys.KEY_MUSIC.ToString()));
		Assert.Equal("MusicOff", Sprite("ButtonMusic"));
		Assert.False(Music.isPlaying);
		// This turns music back on and then sound effects off, so the two switches are checked
		// independently.
		Play("click ButtonMusic", "click ButtonSfx");
		Assert.True(Prefs.GetBool(EKeys.KEY_MUSIC.ToString()));
		Assert.Equal("MusicOn", Sprite("ButtonMusic"));
		Assert.True(Music.isPlaying);
		Assert.False(Prefs.GetBool(EKeys.KEY_SFX.ToString()));
		Assert.Equal("SfxOff", Sprite("ButtonSfx"));

		foreach (var screen in new[] { "Languages", "Credits", "Help" })
		{
			Play("click Button" + screen);
			Assert.True(Shows("Canvas" + screen));
			Assert.False(Shows("CanvasSettings"));
			Play("click Button" + screen + "Close");
			Assert.False(Shows("Canvas" + screen));
			Assert.True(Shows("CanvasSettings"));
		}

		Play("click ButtonReview", "click ButtonMoreGames", "click ButtonLeaderboard", "click ButtonShare");
		Assert.Contains("OpenURL market://details?id=com.example.spookyrealm", EngineHost.Records);
		Assert.Contains("OpenURL https://play.google.com/store/apps/dev?id=0000000000000000000", EngineHost.Records);
		Assert.Contains("Social.ShowLeaderboardUI", EngineHost.Records);
		Assert.Contains("Share I am fighting the nightmares of my dreams. Come and join me! https://play.google.com/store/apps/details?id=com.example.spookyrealm", EngineHost.Records);

		// Answering No must keep the 999 gold. Answering Yes must zero the gold and also switch
		// effects back on, undoing the SfxOff set above.
		Prefs.SetInt(EKeys.KEY_TOTAL_GOLDCOIN.ToString(), 999);
		Play("click ButtonResetGame", "click ButtonResetNo");
		Assert.False(Shows("CanvasResetMessage"));
		Assert.Equal(999, Saved(EKeys.KEY_TOTAL_GOLDCOIN));
		Play("click ButtonResetGame", "click ButtonResetYes");
		Assert.False(Shows("CanvasResetMessage"));
		Assert.Equal(0, Saved(EKeys.KEY_TOTAL_GOLDCOIN));
		Assert.Equal("SfxOn", Sprite("ButtonSfx"));

		Play("click ButtonSettingsClose");
		Assert.False(Shows("CanvasSettings"));
	}

	[Fact]
	public void Language_TheDeviceLanguageShowsItsTermsOthersShowEnglish()
	{
		// The French boot shows French text on the splash at 4.5 s. German gets English text, as
		// the assertions below expect.
		EngineHost.SystemLanguage = SystemLanguage.French;
		EngineHost.Boot(0);
		Play("wait 4.5");
		Assert.Equal("Chargement...", Text("TextMessage"));
		EngineHost.SystemLanguage = SystemLanguage.German;
		EngineHost.Boot(0);
		Menu();
		// The header is any of these three, so the test accepts each.
		Assert.Contains(Text("TextHeader"), new[] { "Sweet Dreams", "Sleep Tight", "Nightmare Time" });
		Play("click ButtonToyBox", "wait 1.5");
		Assert.Equal("Cosmic Zapper", Text("TextGunName"));
		Assert.Equal("Equipped", Text("TextBuyOrEquip"));
	}

	[Fact]
	public void DailyReward_ClaimOnceAddsCoinsAndClosesDebugButtonsMoveTheDay()
	{
		Menu();
		// On a fresh save the first claim gives 50, and the claim button then hides.
		Assert.Equal("50", Text("TextRewardAmount"));
		Play("click ButtonClaim");
		Assert.Equal("50", Text("TextGoldCoins"));
		Assert.Equal(50, Saved(EKeys.KEY_TOTAL_GOLDCOIN));
		Assert.False(Shows("ButtonClaim"));

		// Back the next time: nothing to claim until a day has passed.
		EngineHost.Boot(0);
		Menu();
		// After a reboot the same day, the reward text is empty. An hour later it is still empty,
		// a day later 100 is offered, and the reset goes back to 50. Claiming then gives 50 + 50 =
		// 100 saved.
		Assert.Equal("", Text("TextRewardAmount"));
		Play("click ButtonAdvanceHour");
		Assert.Equal("", Text("TextRewardAmount"));
		Play("click ButtonAdvanceDay");
		Assert.Equal("100", Text("TextRewardAmount"));
		Play("click ButtonResetRewards");
		Assert.Equal("50", Text("TextRewardAmount"));
		Play("click ButtonClaim");
		Assert.Equal(100, Saved(EKeys.KEY_TOTAL_GOLDCOIN));
	}

	[Fact]
	public void CharacterStats_ShowTheSavedTotals()
	{
		var keys = new[] { EKeys.KEY_TOTAL_GOLDCOIN, EKeys.KEY_TOTAL_CANDY, EKeys.KEY_TOTAL_GAMESPLAYED, EKeys.KEY_TOTAL_KILLS,
			EKeys.KEY_TOTAL_BARNPLAYED, EKeys.KEY_TOTAL_CRYSTALPLAYED, EKeys.KEY_TOTAL_SWAMPPLAYED, EKeys.KEY_TOTAL_ALIENWORLDPLAYED,
			EKeys.KEY_TOTAL_DESERTPLAYED, EKeys.KEY_TOTAL_DREAMSCOMPLETED, EKeys.KEY_TOTAL_DREAMSFAILED };
		// Key i is saved as 10 + i: gold 10, candy 11, up to dreams failed at 20. The texts array
		// must list the labels in the same order.
		for (int i = 0; i < keys.Length; i++)
			Prefs.SetInt(keys[i].ToString(), 10 + i);
		Menu();
		Play("click ButtonRay", "wait 1.5");
		var texts = new[] { "TextGoldCoins", "TextCandy", "TextGamesPlayed", "TextTotalKills", "TextTotalBarnPlayed", "TextTotalCrystalMinePlayed",
			"TextTotalSwampPlayed", "TextTotalAlienPlayed", "TextTotalDesertPlayed", "TextDreamsCompleted", "TextDreamsFailed" };
		for (int i = 0; i < texts.Length; i++)
			Assert.Equal((10 + i).ToString(), Text(texts[i]));
	}

	[Fact]
	public void AchievementsScreen_ShowsEachWithItsStateDescriptionAndBonus()
	{
		// Only FIRSTKILL is marked complete, so Achievement1 must show the complete sprite and
		// Achievement2 the incomplete one.
		Prefs.SetBool("ACHIEVEMENT_FIRSTKILLComplete", true);
		Prefs.SetInt(EKeys.KEY_TOTAL_CANDY.ToString(), 7);
		Menu();
		Play("click ButtonRibbon", "wait 1.5");
		Assert.Equal("AchievementComplete", Sprite("Achievement1"));
		Assert.Equal("AchievementIncomplete", Sprite("Achievement2"));
		Assert.Equal("Kill your first enemy", Text("TextDescription1"));
		Assert.Equal("50", Text("TextBonus1"));
		Assert.Equal("Kill 25 enemies", Text("TextDescription2"));
		Assert.Equal("100", Text("TextBonus2"));
		// Every EAchievementId value must have one non-empty description text on the screen.
		Assert.Equal(Enum.GetNames(typeof(EAchievementId)).Length, EngineHost.Objects.Count(o => o.name.StartsWith("TextDescription") && o.GetComponent<Text>().text != ""));
		Assert.Equal("7", Text("TextCandy"));
	}

	[Fact]
	public void Map_OneKillAllMissionItsRewardsPopupDialogueAdAndStartIntoTheWorld()
	{
		Menu();
		// Entering the map must record one interstitial ad. The single TextMode means the map
		// offers just one mission.
		Play("click ButtonComputer", "wait 2");
		Assert.Equal(13, Scene);
		Assert.Contains("Ad Interstitial", EngineHost.Records);
		Assert.Single(EngineHost.Objects, o => o.name == "TextMode");
		Assert.Equal("Kill All", Text("TextMode"));
		Assert.Contains(Text("TextDialogue"), new[] { "Sweet dreams, dear. Keep the monsters away!", "Don't forget your zapper before you sleep.", "The Boogeyman is loose again. Be brave!" });

		// The popup's rewards, 250 coins, 1 candy and 10 XP, are the same figures the Win test
		// expects after this mission.
		Play("click Button");
		Assert.Equal("250", Text("TextRewardCoins"));
		Assert.Equal("1", Text("TextRewardCandy"));
		Assert.Equal("10", Text("TextRewardXp"));
		Play("click ButtonCloseMission");
		Assert.False(Shows("CanvasStartMission"));
		// Loading (10) appears within 1 s, and the first world (1) within 2 s more.
		Play("click Button", "click ButtonStartMission", "wait 1");
		Assert.Equal(10, Scene);
		Play("wait 2");
		Assert.Equal(1, Scene);
	}

	[Fact]
	public void Loading_ShowsATipThenOpensTheTargetAfterTwoSeconds()
	{
		Menu();
		// Loading is on screen by 0.6 s. It is still there at 2.1 s and gone by 2.7 s, so the
		// switch to the tutorial comes between those times.
		Play("click ButtonSettings", "click ButtonTutorial", "wait 0.6");
		Assert.Equal(10, Scene);
		Assert.StartsWith("Tip: ", Text("TextDescription"));
		Play("wait 1.5");
		Assert.Equal(10, Scene);
		Play("wait 0.6");
		Assert.Equal(9, Scene);
	}

	[Fact]
	public void LevelStart_CameraPathPlacesPlayerCountsPlaysShowsDreamSpawnsPausesHealsAndLeaves()
	{
		Prefs.SetInt(EKeys.KEY_PLAYER_LEVEL.ToString(), 2);
		Menu();
		Play("click ButtonComputer", "wait 1.5", "click Button", "click ButtonStartMission", "wait 3");
		Assert.Equal(1, Scene);
		// The player is not placed when the scene loads, and games played goes up only once the
		// player appears.
		Assert.False(Shows("Player"));
		Assert.Equal(0, Saved(EKeys.KEY_TOTAL_GAMESPLAYED));
		Until(() => Shows("Player"), "wait 0.5", 20);
		float full = Health();
		Assert.False(Shows("SnowParticle"));
		Assert.Equal(1, Saved(EKeys.KEY_TOTAL_GAMESPLAYED));
		// The first mission's world is counted as an alien-world game.
		Assert.Equal(1, Saved(EKeys.KEY_TOTAL_ALIENWORLDPLAYED));
		Assert.True(Music.isPlaying);
		Assert.StartsWith("SOUND_MUSIC_GAME", Music.clip.name);
		Assert.Equal("Dream 1", Text("TextDream"));
		Assert.Empty(Enemies());
		// The ammo beside the spawn point is picked up at once, and again when it is back 10 s later.
		Assert.Equal("SOUND_SFX_AMMOPICKUP", Sfx);
		Play("click ButtonSwitchWeapon");
		Assert.Equal("SOUND_SFX_SWITCHGUN", Sfx);
		// "Kill all enemies!" appears by 5 s after placement, and the first enemy by 7 s.
		Play("wait 5");
		Assert.Equal("Kill all enemies!", Text("TextDream"));
		Play("wait 2");
		Assert.Single(Enemies());

		// Pausing sets timeScale to 0, so the enemy must stay put during a second of waiting; ==
		// compares positions with Unity's tolerance.
		Play("touch pause");
		Assert.True(Shows("CanvasPause"));
		Assert.Equal(0f, Time.timeScale);
		var at = Enemies()[0].transform.position;
		Play("wait 1");
		Assert.Equal(at, Enemies()[0].transform.position);
		Play("click ButtonResume", "wait 1");
		Assert.False(Shows("CanvasPause"));
		Assert.NotEqual(at, Enemies()[0].transform.position);
		Assert.Equal("SOUND_SFX_CLICK", Sfx);
		// Scaled time since the first pickup is 5 + 2 + 1 + 2.2 = 10.2 s, since the paused second
		// does not count. That puts the ammo's 10 s return inside this wait.
		Play("wait 2.2");
		Assert.Equal("SOUND_SFX_AMMOPICKUP", Sfx);

		// Hurt, the player walks to the health pickup: healed, and the pickup is gone for good.
		Until(() => Health() < full, "wait 0.5", 40);
		float hurt = Health();
		var pickup = EngineHost.Objects.Single(o => o.GetComponent<HealthPickup>() != null).transform.position;
		// Invariant formatting keeps a '.' in the walk coordinates; only x and z are passed.
		Play(FormattableString.Invariant($"walk {pickup.x} {pickup.z}"), "wait 0.3");
		Assert.True(Health() > hurt);
		Assert.DoesNotContain(EngineHost.Objects, o => o.GetComponent<HealthPickup>() != null);

		// The pause menu's music switch must save the setting and stop the music at once.
		Play("click ButtonPause", "click ButtonMusic");
		Assert.False(Prefs.GetBool(EKeys.KEY_MUSIC.ToString()));
		Assert.False(Music.isPlaying);
		// Leaving to the menu must restore timeScale to 1, then go through loading (10) to the
		// main menu (11).
		Play("click ButtonMenu", "wait 1");
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(10, Scene);
		Play("wait 2.5");
		Assert.Equal(11, Scene);
	}

	[Fact]
	public void Combat_EnemyWalksInAndHurtsShotsDealGunDamageAndAKillCounts()
	{
		Prefs.SetInt(EKeys.KEY_PLAYER_LEVEL.ToString(), 2);
		Menu();
		StartMission();
		Until(() => Enemies().Length == 1, "wait 0.5", 30);
		var enemy = Enemies()[0];
		// The enemy's bar must stay hidden until the first hit.
		var enemyBar = enemy.transform.Find("HealthCanvas/HealthBar").GetComponent<Slider>();
		Assert.False(enemyBar.gameObject.activeInHierarchy);
		Play("shoot", "wait 0.3");
		Assert.True(enemyBar.gameObject.activeInHierarchy);
		// The starting gun's shot must take 5 off the enemy's health, compared to 3 decimal
		// places.
		Assert.Equal(enemyBar.maxValue - 5, enemyBar.value, 3);
		// A hit enemy must stand still for 0.5 s and be moving again within the next second.
		var at = enemy.transform.position;
		Play("wait 0.5");
		Assert.Equal(at, enemy.transform.position);
		Play("wait 1");
		Assert.NotEqual(at, enemy.transform.position);

		var bar = Find("HealthSlider").GetComponent<Slider>();
		float full = bar.maxValue;
		// Once the player is hurt, the enemy must be nearer the world origin than where it stood,
		// and the damage image tinted.
		Until(() => bar.value < full, "wait 0.5", 40);
		Assert.True(enemy.transform.position.magnitude < at.magnitude);
		Assert.NotEqual(Color.clear, Find("DamageImage").GetComponent<Image>().color);

		// Shots go to the nearest enemy, which need not be the first once others have come.
		Until(() => Saved(EKeys.KEY_TOTAL_KILLS) == 1, "shoot", 40);
		// Exactly one enemy must be at 0 health after the first kill.
		var dead = Enemies().Single(e => e.GetComponent<EnemyHealth>().Health == 0);
		// markers(true) counts only active radar markers; markers(false) counts all, so it also
		// catches a hidden marker left behind.
		Func<bool, int> markers = active => EngineHost.Objects.Count(o => o.name.StartsWith("RadarLocator") && (!active || o.activeInHierarchy));
		Func<int> located = () => Enemies().Count(e => e.GetComponent<ZombieHUDLocator>().canShowLocator);
		Assert.Equal(located(), markers(true));
		// The corpse must be lower after 7 s.
		float y = dead.transform.position.y;
		Play("wait 7");
		Assert.True(dead.transform.position.y < y);
		// Sunk, the enemy is gone, and its radar marker with it.
		Play("wait 5");
		// A destroyed object compares equal to null, as Unity objects do.
		Assert.True(dead == null);
		Assert.Equal(located(), markers(false));
	}

	[Fact]
	public void Progress_AKillLevelsUpCompletesAnAchievementWithBonusNotifiesAndReports()
	{
		Menu();
		StartMission();
		// On a fresh save the first kill must raise the level to 1 and complete FIRSTKILL. Its 50
		// bonus matches TextBonus1, and its progress is reported as 100.
		ShootUntil(() => Saved(EKeys.KEY_TOTAL_KILLS) == 1);
		Assert.Equal(1, Saved(EKeys.KEY_PLAYER_LEVEL));
		Assert.Equal("Level 1", Text("TextLevel"));
		Assert.Equal("Level Up!", Text("TextDream"));
		Assert.Equal(1f, Prefs.GetFloat("ACHIEVEMENT_LEVEL_5Progress"));
		Assert.True(Prefs.GetBool("ACHIEVEMENT_FIRSTKILLComplete"));
		Assert.Equal(50, Saved(EKeys.KEY_TOTAL_GOLDCOIN));
		Assert.Contains("Social.ReportProgress achievement_firstkill 100", EngineHost.Records);
		// The notification must be showing by 0.2 s and gone 3 s later.
		Play("wait 0.2");
		Assert.Equal("First kill!", Text("TextNotification"));
		Play("wait 3");
		Assert.False(Shows("QuestNotification"));
	}

	[Fact]
	public void WinAndLose_KillAllWinsRewardsAndNextDreamDeathLosesResultButtons()
	{
		Menu();
		StartMission();
		// Dream 2 being current means the first dream was won. One candy matches the mission's
		// reward.
		ShootUntil(() => Saved(EKeys.KEY_CURRENT_DREAM) == 2);
		Assert.Equal(1, Saved(EKeys.KEY_TOTAL_DREAMSCOMPLETED));
		Assert.Equal(1, Saved(EKeys.KEY_TOTAL_CANDY));
		Assert.True(Recorded("Social.ReportScore"));
		Assert.Contains(EngineHost.Records, r => r.StartsWith("Analytics") && r.Contains("Dream Completed"));
		Assert.Contains("Social.ReportProgress achievement_withoutlosinghealth 100", EngineHost.Records);
		// The win screen must not appear before 3.5 s and must be up by 4.1 s.
		Play("wait 3.5");
		Assert.False(Shows("CanvasWin"));
		Play("wait 0.6");
		Assert.True(Shows("CanvasWin"));
		Assert.Equal("250", Text("TextGoldCoins"));
		Assert.Equal("1", Text("TextCandy"));
		Assert.Equal("10", Text("TextXp"));
		Play("click ButtonYes", "wait 1.5");
		Assert.Equal(13, Scene);

		// The next dream, lost: the enemies kill the player.
		Play("click Button", "click ButtonStartMission", "wait 3");
		// This allows up to 120 s for the enemies to kill the player. The current dream must stay
		// 2 after the loss.
		Until(() => Shows("CanvasLose"), "wait 1", 120);
		Assert.Equal(1, Saved(EKeys.KEY_TOTAL_DREAMSFAILED));
		Assert.Contains(EngineHost.Records, r => r.StartsWith("Analytics") && r.Contains("Dream Failed"));
		Assert.Equal(2, Saved(EKeys.KEY_CURRENT_DREAM));
		Assert.NotNull(Text("TextBoogeyman"));
		Play("click ButtonLeaderboard");
		Assert.Contains("Social.ShowLeaderboardUI", EngineHost.Records);
		Play("click ButtonNo", "wait 1.5");
		Assert.Equal(11, Scene);
	}

	[Fact]
	public void InventoryShop_BrowseBuyEquipUpgradeAndNoFunds()
	{
		// 60 candy and 2000 gold are set so the purchases below can be traced.
		Prefs.SetInt(EKeys.KEY_TOTAL_CANDY.ToString(), 60);
		Prefs.SetInt(EKeys.KEY_TOTAL_GOLDCOIN.ToString(), 2000);
		Menu();
		Play("click ButtonToyBox", "wait 1.5");
		Assert.Equal("Cosmic Zapper", Text("TextGunName"));
		Assert.Equal("Equipped", Text("TextBuyOrEquip"));
		Play("click ButtonLeftArrow");
		Assert.Equal("Mega Shotgun Xtreme", Text("TextGunName"));
		Assert.Equal("Buy For 200", Text("TextGunPrice"));
		// An upgrade for a gun the player does not own must not respond.
		Assert.StartsWith("button ButtonDamageUpgrade does not respond", Play("click ButtonDamageUpgrade"));
		Play("click ButtonRightArrow", "click ButtonRightArrow");
		Assert.Equal("Thermal Phaser", Text("TextGunName"));
		Assert.Equal("Buy For 50", Text("TextGunPrice"));

		// Buying the Thermal Phaser costs 50 candy: 60 - 50 = 10 left. A second tap equips it and
		// takes the primary flag from the Cosmic Zapper.
		Play("click ButtonBuyOrEquip");
		Assert.Equal(10, Saved(EKeys.KEY_TOTAL_CANDY));
		Assert.Equal("10", Text("TextCandy"));
		Assert.Equal("Equip", Text("TextBuyOrEquip"));
		Play("click ButtonBuyOrEquip");
		Assert.Equal("Equipped", Text("TextBuyOrEquip"));
		Assert.True(Prefs.GetBool("GUN_THERMAL_PHASERIsPrimary"));
		Assert.False(Prefs.GetBool("GUN_COSMIC_ZAPPERIsPrimary"));

		// The damage upgrade costs 2000 - 1050 = 950 gold. The clip and ammo upgrades then cost
		// 1050 - 175 = 875 together.
		Play("click ButtonDamageUpgrade");
		Assert.Equal(1050, Saved(EKeys.KEY_TOTAL_GOLDCOIN));
		Assert.Equal("66", Text("TextGunDamageCurrent"));
		Assert.Equal("965", Text("TextGunDamageCoins"));
		Assert.Equal("+1", Text("TextUpgrade(Clone)"));
		Play("click ButtonClipSizeUpgrade", "click ButtonAmmoUpgrade");
		Assert.Equal("155", Text("TextGunClipSizeCapacityMax"));
		Assert.Equal("450", Text("TextGunAmmoCurrent"));
		Assert.Equal("175", Text("TextGoldCoins"));

		// The next damage upgrade costs 965, more than the 175 left, so No Funds must show and the
		// gold stay unchanged. Yes must open the in-app shop (16).
		Play("click ButtonDamageUpgrade");
		Assert.True(Shows("CanvasNoFunds"));
		Assert.Equal(175, Saved(EKeys.KEY_TOTAL_GOLDCOIN));
		Play("click ButtonNoFundsNo");
		Assert.False(Shows("CanvasNoFunds"));
		Play("click ButtonDamageUpgrade", "click ButtonNoFundsYes", "wait 1.5");
		Assert.Equal(16, Scene);
	}

	[Fact]
	public void InAppShop_UnpaidFailsPaidCreditsEachKindRestoreAndFreeRewards()
	{
		Menu();
		Play("click ButtonPiggy", "wait 1.5");
		// With AppStore.PayForTests left false, a purchase must fail and credit nothing.
		Play("click ButtonGold5000");
		Assert.Equal("Purchase failed.", Text("TextMessage"));
		Assert.Equal(0, Saved(EKeys.KEY_TOTAL_GOLDCOIN));
		Play("click ButtonOk");
		Assert.False(Shows("CanvasMessage"));
		// The flag is static and the tests share one process, so finally resets it even when an
		// assertion throws.
		try
		{
			AppStore.PayForTests = true;
			Play("click ButtonGold5000", "click ButtonCandy50", "click ButtonNoads", "click ButtonUnlockallguns");
			Assert.Equal("Purchase successful!", Text("TextMessage"));
			Assert.Equal("5000", Text("TextGoldCoins"));
			Assert.Equal("50", Text("TextCandy"));
			Assert.False(Prefs.GetBool(EKeys.KEY_SHOW_ADS.ToString()));
			Assert.False(Prefs.GetBool("GUN_MEGA_SHOTGUN_XTREMELocked"));
			// Restoring must not credit the 5000 gold a second time.
			Play("click InAppController.RestorePurchaseClicked");
			Assert.Equal("Purchases restored.", Text("TextMessage"));
			Assert.Equal(5000, Saved(EKeys.KEY_TOTAL_GOLDCOIN));
		}
		finally
		{
			AppStore.PayForTests = false;
		}
		// Each free reward adds 50: gold 5000 → 5050, and candy 50 → 100.
		Play("click ButtonFreeCoins");
		Assert.Equal("You got free coins!", Text("TextMessage"));
		Assert.Equal("5050", Text("TextGoldCoins"));
		Play("click ButtonFreeCandies");
		Assert.Equal(100, Saved(EKeys.KEY_TOTAL_CANDY));
		Play("click ButtonBack", "wait 1.5");
		Assert.Equal(11, Scene);
	}

	[Fact]
	public void PlatformServices_SignInPushInitAdPausesAndResumesMusicOfflineNoSignIn()
	{
		Play("wait 0.1");
		// Sign-in and push setup must both be recorded within the first 0.1 s.
		Assert.Contains("Social.Authenticate", EngineHost.Records);
		Assert.Contains("OneSignal.Init onesignal-app-id google-project-number", EngineHost.Records);
		Menu();
		Play("click ButtonComputer", "wait 1.5", "click ButtonBack", "wait 1.5", "click ButtonComputer", "wait 1.5");
		// Each of the two map visits must record one interstitial.
		Assert.Equal(2, EngineHost.Records.Count(r => r == "Ad Interstitial"));
		Assert.True(Music.isPlaying);
		try
		{
			EngineHost.Reachability = NetworkReachability.NotReachable;
			EngineHost.Boot(0);
			Play("wait 0.1");
			Assert.Contains("OneSignal.Init onesignal-app-id google-project-number", EngineHost.Records);
			// This can pass only if the Boot just above dropped the records from before it.
			// Offline, push setup must still run but sign-in must not be tried.
			Assert.DoesNotContain("Social.Authenticate", EngineHost.Records);
		}
		finally
		{
			EngineHost.Reachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		}
	}

	[Fact]
	public void SceneHelpers_FpsHeaderSnoresRadarMarkersFireZoomAndMuzzleLight()
	{
		Menu();
		// The FPS text must be a positive whole number with no leading zero.
		Assert.Matches("^Fps: [1-9][0-9]*$", Text("TextFps"));
		Play("wait 3");
		// After 3 s, snore images must exist as children of the Snore object.
		Assert.Contains(EngineHost.Objects, o => o.name.StartsWith("SnoreImage") && o.transform.parent == Find("Snore").transform);
		StartMission();
		Until(() => Enemies().Length == 1, "wait 0.5", 30);
		Assert.Single(EngineHost.Objects, o => o.name.StartsWith("RadarLocator") && o.activeInHierarchy);
		var camera = Find("Main Camera").GetComponent<Camera>();
		var light = Find("GunShootLight").GetComponent<Light>();
		Play("shoot");
		// A shot must narrow the field of view below 60 and light the muzzle, and the light must
		// be off again within 0.5 s.
		Assert.True(camera.fieldOfView < 60f);
		Assert.True(light.enabled);
		Play("wait 0.5");
		Assert.False(light.enabled);
	}
}
