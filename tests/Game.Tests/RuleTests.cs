/*
 * Exercises the game's rules through its real managers and scenes. Most tests seed saved values
 * through Prefs, boot or load a scene with EngineHost, and advance frames or seconds. They then
 * check saved keys, object state and UI text. The helper members reach the managers through
 * GameManager.Instance and find live objects by name or tag. World fills mission slot 0 and plays
 * into a level, because the gameplay tests need a running GameController and an active player.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using Billing;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>
/// The rules the features rest on, each group through the game's own objects as scene 0 and the host's scenes build them.
/// </summary>
public class RuleTests : GameTest
{
	static LevelManager Levels { get { return GameManager.Instance.LevelManagerRef; } }
	static AchievementsManager Achievements { get { return GameManager.Instance.AchievementsManagerRef; } }
	static InventoryBase Gun(EGuns gun) { return GameManager.Instance.InventoryManagerRef.GetInventoryInfo((int)gun); }
	/// <summary>
	/// First throws when no live object has the name, so a missing UI object fails the test at the
	/// lookup rather than at the assertion.
	/// </summary>
	static GameObject Obj(string name) { return EngineHost.Objects.First(o => o.name == name); }
	static string Text(string name) { return Obj(name).GetComponent<Text>().text; }
	static float Progress(EAchievementId id) { return Achievements.GetAchievementById(id).CurrentProgress; }
	/// <summary>
	/// Only active slots count as missions; the map test shows these match the missions the map
	/// displays.
	/// </summary>
	static LevelBase[] Missions() { return Levels.GetAllLevelInfo().Where(l => l.isActive).ToArray(); }
	static GameObject Player() { return EngineHost.Objects.First(o => o.tag == "Player"); }

	/// <summary>Fills mission slot 0 as the map does, enters its world and returns once the camera path has started the level.</summary>
	static GameController World(EScenes scene, ELevelMode mode = ELevelMode.LEVEL_MODE_KILLALL, int spawnCount = 0)
	{
		// Slot 0 is rewritten in place, so whatever mission it held is replaced by the requested
		// world, mode and spawn count.
		var level = Levels.GetLevelInfoByIndex(0);
		level.sceneId = scene;
		level.levelMode = mode;
		level.spawnCount = spawnCount;
		// These rewards equal the popup values a level-7 player sees for a normal mission, and the
		// GameWin test expects exactly 1420, 2 and 36 to be saved.
		level.rewardCoins = 1420;
		level.rewardCandy = 2;
		level.rewardXP = 36;
		level.isActive = true;
		// SetLevelToPlay finds the slot by scene id and succeeds only for an active slot, which is
		// why isActive is set first.
		Assert.True(Levels.SetLevelToPlay((int)scene));
		Load(scene);
		// Up to 600 frames wait for the camera path to activate the player; the assert after the
		// loop fails the test if it never does.
		for (int i = 0; i < 600 && !Player().activeSelf; i++)
			EngineHost.Frame();
		Assert.True(Player().activeSelf);
		// One more frame lets the level start before the controller is returned.
		EngineHost.Frame();
		return Object.FindObjectOfType<GameController>();
	}

	[Fact]
	public void PlayerPrefsPlus_RoundTripsEachTypeAndRefusesForeignData()
	{
		// Values written before Boot(0) must read back after it, so the round trip crosses a
		// relaunch.
		Prefs.SetString("s", "dream");
		Prefs.SetInt("i", -42);
		Prefs.SetFloat("f", 2.5f);
		Prefs.SetBool("b", true);
		EngineHost.Boot(0);
		Assert.Equal("dream", Prefs.GetString("s"));
		Assert.Equal(-42, Prefs.GetInt("i"));
		Assert.Equal(2.5f, Prefs.GetFloat("f"));
		Assert.True(Prefs.GetBool("b"));
		// Missing keys read as the type's empty value: "", 0, 0f and false.
		Assert.Equal("", Prefs.GetString("none"));
		Assert.Equal(0, Prefs.GetInt("none"));
		Assert.Equal(0f, Prefs.GetFloat("none"));
		Assert.False(Prefs.GetBool("none"));

		// An int serialized with BinaryFormatter and stored straight through PlayerPrefs,
		// bypassing Prefs, makes Prefs.GetInt throw SerializationException instead of returning a
		// number.
		var data = new MemoryStream();
#pragma warning disable SYSLIB0011
		new BinaryFormatter().Serialize(data, 42);
#pragma warning restore SYSLIB0011
		PlayerPrefs.SetString("foreign", Convert.ToBase64String(data.ToArray()));
		Assert.Throws<SerializationException>(() => Prefs.GetInt("foreign"));
	}

	[Fact]
	public void PlayerPrefsPlus_WritesDefaultsOnceAndMigratesOldSaves()
	{
		// A fresh save holds the first-launch mark, version 2.1, dream 1, max energy dream 1 and
		// 100 stars, with music, effects, ads and the tutorial flag on, and level and gold at 0.
		Assert.True(Prefs.GetBool(EKeys.KEY_FIRST_LAUNCH_DONE.ToString()));
		Assert.Equal("2.1", Prefs.GetString(EKeys.KEY_VERSION.ToString()));
		Assert.Equal(1, Saved(EKeys.KEY_CURRENT_DREAM));
		Assert.Equal(1, Saved(EKeys.KEY_MAX_ENERGY_DREAM));
		Assert.Equal(100, Saved(EKeys.KEY_TOTAL_STARS));
		foreach (var key in new[] { EKeys.KEY_MUSIC, EKeys.KEY_SFX, EKeys.KEY_SHOW_ADS, EKeys.KEY_TUTORIAL_STATUS })
			Assert.True(Prefs.GetBool(key.ToString()));
		Assert.Equal(0, Saved(EKeys.KEY_PLAYER_LEVEL));
		Assert.Equal(0, Saved(EKeys.KEY_TOTAL_GOLDCOIN));

		// The first-launch mark keeps progress on the next launch.
		Prefs.SetInt(EKeys.KEY_TOTAL_GOLDCOIN.ToString(), 900);
		// The rifle's 99 damage is checked only after the migration below, where it survives.
		Gun(EGuns.GUN_COSMIC_ZAPPER).GunDamageCurrent = 12;
		Gun(EGuns.GUN_CAP_HUNTER_RIFLE).GunDamageCurrent = 99;
		Gun(EGuns.GUN_BADBOY_1000).Locked = false;
		EngineHost.Boot(0);
		Assert.Equal(900, Saved(EKeys.KEY_TOTAL_GOLDCOIN));
		Assert.Equal(12, Gun(EGuns.GUN_COSMIC_ZAPPER).GunDamageCurrent);
		// After a plain relaunch the 900 gold and the zapper's 12 damage are kept and the rifle
		// stays locked; only the migration unlocks it.
		Assert.True(Gun(EGuns.GUN_CAP_HUNTER_RIFLE).Locked);

		// A save older than 2.1 gets the old-user reset at the next boot.
		Prefs.SetString(EKeys.KEY_VERSION.ToString(), "2.0");
		EngineHost.Boot(0);
		Assert.Equal("2.1", Prefs.GetString(EKeys.KEY_VERSION.ToString()));
		Assert.Equal(900, Saved(EKeys.KEY_TOTAL_GOLDCOIN));
		// The migration resets the zapper to damage 5 and makes it primary, unlocks and equips the
		// rifle while keeping its 99 damage, keeps the gold and the badboy unlock, and leaves the
		// phaser locked.
		Assert.Equal(5, Gun(EGuns.GUN_COSMIC_ZAPPER).GunDamageCurrent);
		Assert.Equal(EGuns.GUN_COSMIC_ZAPPER, GameManager.Instance.PrimaryGunId);
		Assert.False(Gun(EGuns.GUN_CAP_HUNTER_RIFLE).Locked);
		Assert.Equal(EGunState.GUN_STATE_EQUIP, Gun(EGuns.GUN_CAP_HUNTER_RIFLE).GunState);
		Assert.Equal(99, Gun(EGuns.GUN_CAP_HUNTER_RIFLE).GunDamageCurrent);
		Assert.False(Gun(EGuns.GUN_BADBOY_1000).Locked);
		Assert.True(Gun(EGuns.GUN_THERMAL_PHASER).Locked);
	}

	[Fact]
	public void InventoryManager_KeepsPrimaryAndSecondaryApartUnlocksAtOrPastLevelResetsEachGun()
	{
		var inventory = GameManager.Instance.InventoryManagerRef;
		// Making the rifle primary clears the zapper's primary flag.
		inventory.SetPrimaryGun(EGuns.GUN_CAP_HUNTER_RIFLE);
		Assert.Equal(EGuns.GUN_CAP_HUNTER_RIFLE, inventory.GetPrimaryGunId());
		Assert.False(Gun(EGuns.GUN_COSMIC_ZAPPER).IsPrimary);
		// The current primary can't also be secondary: the request leaves the secondary slot
		// empty.
		inventory.SetSecondaryGun(EGuns.GUN_CAP_HUNTER_RIFLE);
		Assert.Equal(EGuns.GUN_NONE, inventory.GetSecondaryGunId());
		inventory.SetSecondaryGun(EGuns.GUN_BADBOY_1000);
		Assert.Equal(EGuns.GUN_BADBOY_1000, inventory.GetSecondaryGunId());
		// Asking for the current secondary as primary empties the primary slot, and
		// GetPrimaryGunInfo then returns null.
		inventory.SetPrimaryGun(EGuns.GUN_BADBOY_1000);
		Assert.Equal(EGuns.GUN_NONE, inventory.GetPrimaryGunId());
		Assert.Null(inventory.GetPrimaryGunInfo());

		// At player level 5, UnlockInventory opens the rifle and the phaser but keeps the badboy
		// locked.
		Prefs.SetInt(EKeys.KEY_PLAYER_LEVEL.ToString(), 5);
		inventory.UnlockInventory();
		Assert.False(Gun(EGuns.GUN_CAP_HUNTER_RIFLE).Locked);
		Assert.False(Gun(EGuns.GUN_THERMAL_PHASER).Locked);
		Assert.True(Gun(EGuns.GUN_BADBOY_1000).Locked);

		// ResetAll restores every gun to the defaults listed below in inventory order, including
		// this altered damage. Only the first gun, the zapper with damage 5, stays unlocked and
		// becomes primary.
		Gun(EGuns.GUN_MEGA_SHOTGUN_XTREME).GunDamageCurrent = 99;
		inventory.ResetAll();
		var guns = inventory.GetAllInventoryListInfo();
		Assert.Equal(new[] { 5, 65, 10, 20, 25, 30, 45, 60 }, guns.Select(g => g.GunDamageCurrent));
		Assert.Equal(new[] { 850, 950, 850, 825, 900, 1350, 1150, 1500 }, guns.Select(g => g.GoldCoinsGunDamageToUpgrade));
		Assert.Equal(new[] { 150, 150, 50, 100, 100, 15, 50, 25 }, guns.Select(g => g.GunClipSizeCapacityMax));
		Assert.Equal(new[] { 500, 400, 750, 500, 600, 350, 300, 500 }, guns.Select(g => g.GunAmmoCurrent));
		Assert.Equal(new[] { false, true, true, true, true, true, true, true }, guns.Select(g => g.Locked));
		Assert.Equal(EGuns.GUN_COSMIC_ZAPPER, inventory.GetPrimaryGunId());
		Assert.Null(inventory.GetSecondaryGunInfo());
	}

	[Fact]
	public void LevelManager_FindsLevelsBySceneIdOrIndexAndPlaysOnlyActiveOnes()
	{
		// The slots are edited in place, so Assert.Same can confirm each lookup returns the very
		// same object.
		var list = Levels.GetAllLevelInfo();
		list[0].sceneId = EScenes.SCENE_SNOW;
		list[1].sceneId = EScenes.SCENE_ALIENWORLD;
		Assert.Same(list[0], Levels.GetLevelInfo((int)EScenes.SCENE_SNOW));
		Assert.Same(list[1], Levels.GetLevelInfo((int)EScenes.SCENE_ALIENWORLD));
		Assert.Same(list[1], Levels.GetLevelInfoByIndex(1));
		// Index 3 and a scene that no slot holds both give null.
		Assert.Null(Levels.GetLevelInfoByIndex(3));
		Assert.Null(Levels.GetLevelInfo((int)EScenes.SCENE_DESERT));

		// An inactive slot refuses to play and isn't marked playing.
		Assert.False(Levels.SetLevelToPlay((int)EScenes.SCENE_SNOW));
		Assert.False(list[0].isPlaying);
		list[0].isActive = true;
		Assert.True(Levels.SetLevelToPlay((int)EScenes.SCENE_SNOW));
		Assert.True(list[0].isPlaying);
		// A scene with no slot throws NullReferenceException rather than returning false.
		Assert.Throws<NullReferenceException>(() => Levels.SetLevelToPlay((int)EScenes.SCENE_DESERT));

		// CurrentLevelId drives the current-level lookups, which resolve to slot 0 by its scene
		// id.
		GameManager.Instance.CurrentLevelId = (int)EScenes.SCENE_SNOW;
		Assert.Same(list[0], Levels.GetCurrentLevelInfo());
		Assert.Same(list[0], Levels.GetLevelIsPlaying());
		Assert.Equal(EScenes.SCENE_SNOW, Levels.GetCurrentLevelEnemyInfo().sceneId);
		list[2].isActive = true;
		// With slots 0 and 2 active, counting over the first 2 slots gives 1 and over the first 3
		// gives 2.
		Assert.Equal(1, Levels.GetActiveMissions(2));
		Assert.Equal(2, Levels.GetActiveMissions(3));
	}

	[Fact]
	public void MapController_ShowsMissionsOnDistinctWorldsByDreamWithABossEveryFifth()
	{
		// Each pass rebuilds the missions: ResetAllLevels clears them and loading the map
		// generates them for the saved dream.
		foreach (var dream in new[] { 1, 2, 4, 5 })
		{
			Prefs.SetInt(EKeys.KEY_CURRENT_DREAM.ToString(), dream);
			Levels.ResetAllLevels();
			Load(EScenes.SCENE_MAPSELECTION);
			// Dream 1 shows one mission, dreams 2 and 3 show two, and dream 4 and later show
			// three.
			int count = dream == 1 ? 1 : dream <= 3 ? 2 : 3;
			var missions = Missions();
			Assert.Equal(count, missions.Length);
			Assert.Equal(count, Object.FindObjectOfType<MapController>().MissionCountToShow());
			Assert.Equal(count, EngineHost.Objects.Count(o => o.name == "ButtonMap(Clone)"));
			// Every mission is on a different world. Up to dream 3 the worlds come from 1 to the
			// mission count, and later from 1 to 6.
			Assert.Equal(count, missions.Select(m => m.sceneId).Distinct().Count());
			Assert.All(missions, m => Assert.InRange((int)m.sceneId, 1, dream <= 3 ? count : 6));
			if (dream <= 2)
				Assert.All(missions, m => Assert.Equal(ELevelMode.LEVEL_MODE_KILLALL, m.levelMode));
			// Dreams 1 and 2 are all kill-all. Only dream 5 has a boss, which carries both the
			// boss-fight mode and isBossMode.
			int bosses = missions.Count(m => m.levelMode == ELevelMode.LEVEL_MODE_BOSSFIGHT && m.isBossMode);
			Assert.Equal(dream == 5 ? 1 : 0, bosses);
		}
	}

	[Fact]
	public void MapController_SetsSurvivalTimerSpawnCountAndRewardsFromPlayerLevel()
	{
		Prefs.SetInt(EKeys.KEY_PLAYER_LEVEL.ToString(), 7);
		Prefs.SetInt(EKeys.KEY_CURRENT_DREAM.ToString(), 4);
		// Mission modes vary between loads, so the map is reloaded up to 30 times until at least
		// two modes appear; the final assert fails if they never do.
		for (int i = 0; i < 30 && Missions().Select(m => m.levelMode).Distinct().Count() < 2; i++)
		{
			Levels.ResetAllLevels();
			Load(EScenes.SCENE_MAPSELECTION);
		}
		foreach (var m in Missions())
		{
			// Survival missions get a 99 timer and no spawn count; the others get no timer and 7
			// to 9 enemies at player level 7.
			bool survival = m.levelMode == ELevelMode.LEVEL_MODE_SURVIVAL;
			Assert.Equal(survival ? 99 : 0, m.survivalTimer);
			if (survival)
				Assert.Equal(0, m.spawnCount);
			else
				Assert.InRange(m.spawnCount, 7, 9);
		}
		Assert.Equal(2, Missions().Select(m => m.levelMode).Distinct().Count());

		// Rewards show in the mission popup: normal and boss formulas, made with a mission and recomputed on the next visit.
		Prefs.SetInt(EKeys.KEY_CURRENT_DREAM.ToString(), 5);
		Levels.ResetAllLevels();
		// The scenes from the first visit must match the second. Changing the player level without
		// ResetAllLevels therefore keeps the missions and only recomputes the rewards.
		EScenes[] scenes = null;
		foreach (var level in new[] { 7, 12 })
		{
			Prefs.SetInt(EKeys.KEY_PLAYER_LEVEL.ToString(), level);
			Load(EScenes.SCENE_MAPSELECTION);
			scenes = scenes ?? Missions().Select(m => m.sceneId).ToArray();
			Assert.Equal(scenes, Missions().Select(m => m.sceneId));
			foreach (var m in Missions())
			{
				// PlayLevelClicked opens the popup for a scene id, and its three texts give coins,
				// candy and XP.
				Object.FindObjectOfType<MapController>().PlayLevelClicked((int)m.sceneId);
				bool boss = m.isBossMode;
				// From level 7 to 12, normal rewards rise from 1420 to 1780 coins and from 36 to
				// 44 XP, with candy at 2. Boss rewards rise from 2050 to 2450 coins, 3 to 4 candy
				// and 76 to 84 XP.
				var expected = level == 7
					? (boss ? new[] { "2050", "3", "76" } : new[] { "1420", "2", "36" })
					: (boss ? new[] { "2450", "4", "84" } : new[] { "1780", "2", "44" });
				Assert.Equal(expected, new[] { Text("TextRewardCoins"), Text("TextRewardCandy"), Text("TextRewardXp") });
			}
		}
	}

	[Fact]
	public void GameController_WinsByModeRuleAndSavesTheRewards()
	{
		Prefs.SetInt(EKeys.KEY_TOTAL_GOLDCOIN.ToString(), 100);
		// Kill-all with spawn count 3 is won only at exactly 3 kills; 4 kills are not a win.
		var game = World(EScenes.SCENE_DESERT, ELevelMode.LEVEL_MODE_KILLALL, 3);
		game.totalKillCount = 3;
		Assert.True(game.IsGameWin());
		game.totalKillCount = 4;
		Assert.False(game.IsGameWin());
		// Calling GameWin while kill-all isn't won leaves the dream at 1.
		game.GameWin();
		Assert.Equal(1, Saved(EKeys.KEY_CURRENT_DREAM));

		// Boss fight is won at spawn count plus one, here 4 kills, and not at 3.
		game.levelBase.levelMode = ELevelMode.LEVEL_MODE_BOSSFIGHT;
		Assert.True(game.IsGameWin());
		game.totalKillCount = 3;
		Assert.False(game.IsGameWin());

		// Survival wins on the timer alone: the rest die, the rewards and the next dream are saved.
		game.levelBase.levelMode = ELevelMode.LEVEL_MODE_SURVIVAL;
		Assert.False(game.IsGameWin());
		// An enemy from the level's first prefab gets a frame to start, then GameWin drives it to
		// the die state.
		var enemy = (GameObject)Object.Instantiate(Levels.GetCurrentLevelEnemyInfo().enemyPrefab[0]);
		EngineHost.Frame();
		game.GameWin();
		Assert.Equal(EEnemyState.ENEMY_STATE_DIE, enemy.GetComponent<EnemyController>().EnemyState);
		Assert.Equal(2, Saved(EKeys.KEY_CURRENT_DREAM));
		// Coins are the 100 held plus the 1420 reward plus 250 more; candy and XP take the slot's
		// 2 and 36.
		Assert.Equal(100 + 1420 + 250, Saved(EKeys.KEY_TOTAL_GOLDCOIN));
		Assert.Equal(2, Saved(EKeys.KEY_TOTAL_CANDY));
		Assert.Equal(36f, Prefs.GetFloat(EKeys.KEY_PLAYER_EXPERIENCE_CURRENT.ToString()));
		Assert.Equal(1, Saved(EKeys.KEY_TOTAL_DREAMSCOMPLETED));
		// The won mission is deactivated. After 4.1 seconds the win screen shows the 1420 reward
		// without the extra 250.
		Assert.False(game.levelBase.isActive);
		EngineHost.Wait(4.1f);
		Assert.True(Obj("CanvasWin").activeSelf);
		Assert.Equal("1420", Text("TextGoldCoins"));
	}

	[Fact]
	public void GameController_SpawnsOnlyTheEnemyKindsOfThePlayerLevel()
	{
		// Player level 1 limits spawns to two kinds; the high requirement keeps the player from
		// leveling during the wait.
		Prefs.SetInt(EKeys.KEY_PLAYER_LEVEL.ToString(), 1);
		Prefs.SetFloat(EKeys.KEY_PLAYER_EXPERIENCE_REQUIRED.ToString(), 1000f);
		World(EScenes.SCENE_SWAMP, ELevelMode.LEVEL_MODE_KILLALL, 4);
		// After 25 seconds exactly four enemies exist, only of the slime and zombie kinds, and the
		// first two differ.
		EngineHost.Wait(25f);
		var spawned = EngineHost.Objects.Where(o => o.GetComponent<EnemyHealth>() != null).Select(o => o.name).ToArray();
		Assert.Equal(4, spawned.Length);
		Assert.Equal(new[] { "SwampSlime(Clone)", "SwampZombie(Clone)" }, spawned.Distinct().OrderBy(n => n));
		Assert.NotEqual(spawned[0], spawned[1]);
	}

	[Fact]
	public void GameController_CountsEachPlayForItsWorld()
	{
		var keys = new[] { EKeys.KEY_TOTAL_ALIENWORLDPLAYED, EKeys.KEY_TOTAL_DESERTPLAYED, EKeys.KEY_TOTAL_SNOWPLAYED,
			EKeys.KEY_TOTAL_BARNPLAYED, EKeys.KEY_TOTAL_SWAMPPLAYED, EKeys.KEY_TOTAL_CRYSTALPLAYED };
		// Scenes 1 to 6 are played in key order. After each play the total equals the number of
		// plays so far, each world played so far reads 1 and the rest read 0.
		for (int w = 0; w < keys.Length; w++)
		{
			World((EScenes)(w + 1));
			Assert.Equal(w + 1, Saved(EKeys.KEY_TOTAL_GAMESPLAYED));
			Assert.Equal(keys.Select((k, i) => i <= w ? 1 : 0), keys.Select(Saved));
		}
	}

	[Fact]
	public void GameController_SwitchesWeaponsFromThePrimaryThroughTwoToSeven()
	{
		var game = World(EScenes.SCENE_BARNYARD);
		var handler = Player().GetComponent<Opsive.ThirdPersonController.InventoryHandler>();
		// equippedGun is private, so it is read through reflection from the Inventory type's
		// field.
		var equipped = typeof(Opsive.ThirdPersonController.Inventory).GetField("equippedGun", BindingFlags.NonPublic | BindingFlags.Instance);
		Assert.Equal(EGuns.GUN_COSMIC_ZAPPER, equipped.GetValue(handler));
		// Select is lazy, so the eight switches run only when ToArray enumerates, one per element
		// in order. Values go from 1 through 7, then wrap to 2 rather than 1.
		var seen = Enumerable.Range(0, 8).Select(i => { game.SwitchWeapon(); return (int)(EGuns)equipped.GetValue(handler); });
		Assert.Equal(new[] { 1, 2, 3, 4, 5, 6, 7, 2 }, seen.ToArray());
	}

	[Fact]
	public void EnemyHealth_CountsOneKillPerDeathAndAchievementsByTag()
	{
		// A 1000 requirement keeps the 10 XP per kill below a level-up.
		Prefs.SetFloat(EKeys.KEY_PLAYER_EXPERIENCE_REQUIRED.ToString(), 1000f);
		var game = World(EScenes.SCENE_SNOW);
		var kinds = Levels.GetCurrentLevelEnemyInfo();
		Func<GameObject, EnemyHealth> spawn = prefab => ((GameObject)Object.Instantiate(prefab)).GetComponent<EnemyHealth>();

		// Prefab 1 is the slime here, and 20 damage only puts it in the damage state.
		var slime = spawn(kinds.enemyPrefab[1]);
		slime.Damage(20f, Vector3.zero, Vector3.zero);
		Assert.Equal(0, game.totalKillCount);
		Assert.Equal(EEnemyState.ENEMY_STATE_DAMAGE, slime.GetComponent<EnemyController>().EnemyState);
		// A second lethal hit on a dead enemy adds no kill: kills, saved kills and XP all reflect
		// one death.
		slime.Damage(1000f, Vector3.zero, Vector3.zero);
		slime.Damage(1000f, Vector3.zero, Vector3.zero);
		Assert.Equal(1, game.totalKillCount);
		Assert.Equal(1, Saved(EKeys.KEY_TOTAL_KILLS));
		Assert.Equal(10f, Player().GetComponent<PlayerExperience>().ExperienceCurrent);
		Assert.Equal(new[] { 1f, 0f, 0f }, new[] { Progress(EAchievementId.ACHIEVEMENT_KILL5_SLIME),
			Progress(EAchievementId.ACHIEVEMENT_KILL5_SPIDER), Progress(EAchievementId.ACHIEVEMENT_KILL5_BAT) });
		Assert.True(Achievements.GetAchievementById(EAchievementId.ACHIEVEMENT_FIRSTKILL).AchievementCompleted);

		// Prefabs 2 and 3 and the boss each complete their own kind's counter, leaving four kills
		// in KILL25 and in the saved total.
		spawn(kinds.enemyPrefab[2]).Damage(1000f, Vector3.zero, Vector3.zero);
		spawn(kinds.enemyPrefab[3]).Damage(1000f, Vector3.zero, Vector3.zero);
		spawn(kinds.bossPrefab[0]).Damage(5000f, Vector3.zero, Vector3.zero);
		Assert.Equal(new[] { 1f, 1f, 1f }, new[] { Progress(EAchievementId.ACHIEVEMENT_KILL5_SLIME),
			Progress(EAchievementId.ACHIEVEMENT_KILL5_SPIDER), Progress(EAchievementId.ACHIEVEMENT_KILL5_BAT) });
		Assert.True(Achievements.GetAchievementById(EAchievementId.ACHIEVEMENT_FIRST_BOSSKILL).AchievementCompleted);
		Assert.Equal(4f, Progress(EAchievementId.ACHIEVEMENT_KILL25));
		Assert.Equal(4, Saved(EKeys.KEY_TOTAL_KILLS));
	}

	[Fact]
	public void AchievementsManager_CompletesOnceAndPaysTheBonusInItsCurrency()
	{
		World(EScenes.SCENE_CRYSTALMINE);
		// At 24 of 25 the achievement neither completes nor pays.
		Achievements.AddProgressToAchievement(EAchievementId.ACHIEVEMENT_KILL25, 24f);
		Assert.False(Achievements.GetAchievementById(EAchievementId.ACHIEVEMENT_KILL25).AchievementCompleted);
		Assert.Equal(0, Saved(EKeys.KEY_TOTAL_GOLDCOIN));
		// The 25th point completes it and pays 100 gold. The extra point is ignored, so progress
		// stays at 25, with one payout and one progress report.
		Achievements.AddProgressToAchievement(EAchievementId.ACHIEVEMENT_KILL25, 1f);
		Achievements.AddProgressToAchievement(EAchievementId.ACHIEVEMENT_KILL25, 1f);
		Assert.True(Achievements.GetAchievementById(EAchievementId.ACHIEVEMENT_KILL25).AchievementCompleted);
		Assert.Equal(25f, Progress(EAchievementId.ACHIEVEMENT_KILL25));
		Assert.Equal(100, Saved(EKeys.KEY_TOTAL_GOLDCOIN));
		Assert.Equal(0, Saved(EKeys.KEY_TOTAL_CANDY));
		Assert.Single(EngineHost.Records, "Social.ReportProgress achievement_kill25 100");

		// LEVEL_10 pays its bonus of 10 in candy and leaves gold alone.
		Achievements.AddProgressToAchievement(EAchievementId.ACHIEVEMENT_LEVEL_10, 10f);
		Assert.Equal(10, Saved(EKeys.KEY_TOTAL_CANDY));
		Assert.Equal(100, Saved(EKeys.KEY_TOTAL_GOLDCOIN));

		// All-completed becomes true only once every achievement is marked completed.
		Assert.False(Achievements.GetAllAchievementsCompleted());
		foreach (var a in Achievements.GetAllAchievementList())
			a.AchievementCompleted = true;
		Assert.True(Achievements.GetAllAchievementsCompleted());
	}

	[Fact]
	public void PlayerExperience_LevelsUpPastTheRequirementAndCarriesTheRest()
	{
		Prefs.SetFloat(EKeys.KEY_PLAYER_EXPERIENCE_REQUIRED.ToString(), 10f);
		Prefs.SetInt(EKeys.KEY_PLAYER_LEVEL.ToString(), 2);
		World(EScenes.SCENE_ALIENWORLD);
		var xp = Player().GetComponent<PlayerExperience>();
		float step = Mathf.Sqrt(314.15927f) * 2;
		xp.ExperienceCurrent = 10f;
		Assert.Equal(2, Saved(EKeys.KEY_PLAYER_LEVEL));
		xp.ExperienceCurrent = 15f;
		EngineHost.Wait(0.3f);
		Assert.Equal(3, Saved(EKeys.KEY_PLAYER_LEVEL));
		Assert.Equal(5f, Prefs.GetFloat(EKeys.KEY_PLAYER_EXPERIENCE_CURRENT.ToString()), 3);
		Assert.Equal(10f + step, Prefs.GetFloat(EKeys.KEY_PLAYER_EXPERIENCE_REQUIRED.ToString()), 3);
		Assert.False(Gun(EGuns.GUN_THERMAL_PHASER).Locked);

		// 130 more: level 4 carries 89.55, which beats the next requirement again: level 5 carries the rest.
		xp.ExperienceCurrent = 135f;
		EngineHost.Wait(0.6f);
		Assert.Equal(5, Saved(EKeys.KEY_PLAYER_LEVEL));
		Assert.Equal("Level 5", Text("TextLevel"));
		Assert.Equal(3f, Progress(EAchievementId.ACHIEVEMENT_LEVEL_5));
		Assert.Equal(10f + 3 * step, Prefs.GetFloat(EKeys.KEY_PLAYER_EXPERIENCE_REQUIRED.ToString()), 3);
		Assert.Equal(135f - 10f - step - (10f + 2 * step), Prefs.GetFloat(EKeys.KEY_PLAYER_EXPERIENCE_CURRENT.ToString()), 3);
	}

	[Fact]
	public void InventoryController_GrowsUpgradePricesRefusesWithoutFundsBuysByCurrencyAndEquips()
	{
		Prefs.SetInt(EKeys.KEY_TOTAL_GOLDCOIN.ToString(), 3000);
		Prefs.SetInt(EKeys.KEY_TOTAL_CANDY.ToString(), 60);
		Load(EScenes.SCENE_INVENTORY);
		var shop = Object.FindObjectOfType<InventoryController>();
		shop.DamageUpgradeClicked();
		shop.DamageUpgradeClicked();
		Assert.Equal("7", Text("TextGunDamageCurrent"));
		Assert.Equal("884", Text("TextGunDamageCoins"));
		shop.ClipSizeUpgradeClicked();
		Assert.Equal("175", Text("TextGunClipSizeCapacityMax"));
		Assert.Equal("254", Text("TextGunClipSizeCoins"));
		shop.AmmoUpgradeClicked();
		shop.AmmoUpgradeClicked();
		Assert.Equal("600", Text("TextGunAmmoCurrent"));
		Assert.Equal("350", Text("TextGunAmmoCoins"));
		Assert.Equal(335, Saved(EKeys.KEY_TOTAL_GOLDCOIN));
		Assert.Equal("335", Text("TextGoldCoins"));

		shop.DamageUpgradeClicked();
		Assert.True(Obj("CanvasNoFunds").activeSelf);
		Assert.Equal(335, Saved(EKeys.KEY_TOTAL_GOLDCOIN));
		shop.NoFundsNoClicked();

		// The phaser costs candy: the first press buys it, the second equips it.
		shop.RightArrowPressed();
		Assert.Equal("Buy For 50", Text("TextGunPrice"));
		shop.BuyOrEquipClicked();
		Assert.Equal(10, Saved(EKeys.KEY_TOTAL_CANDY));
		Assert.Equal(335, Saved(EKeys.KEY_TOTAL_GOLDCOIN));
		Assert.Equal("Equip", Text("TextBuyOrEquip"));
		shop.BuyOrEquipClicked();
		Assert.Equal(EGuns.GUN_THERMAL_PHASER, GameManager.Instance.PrimaryGunId);
		Assert.False(Gun(EGuns.GUN_COSMIC_ZAPPER).IsPrimary);
		Assert.Equal("Equipped", Text("TextBuyOrEquip"));

		shop.RightArrowPressed();
		shop.BuyOrEquipClicked();
		Assert.True(Gun(EGuns.GUN_CAP_HUNTER_RIFLE).Locked);
		Assert.True(Obj("CanvasNoFunds").activeSelf);
		Assert.Equal(335, Saved(EKeys.KEY_TOTAL_GOLDCOIN));
	}

	[Fact]
	public void InAppManager_CreditsOnlyPaidProductsOfEachKindAndRestoresNonConsumables()
	{
		Load(EScenes.SCENE_INAPP);
		var shop = Object.FindObjectOfType<InAppController>();
		var products = InAppManager.Instance.inAppAsset.InAppList;
		// Without PayForTests the store declines: no gold is added, the spinner is hidden and a
		// failure message shows; restore fails too.
		shop.ProductClicked(1);
		Assert.Equal("Purchase failed.", Text("TextMessage"));
		Assert.Equal(0, Saved(EKeys.KEY_TOTAL_GOLDCOIN));
		Assert.False(Obj("ImageSpinner").activeSelf);
		shop.RestorePurchaseClicked();
		Assert.Equal("Restore failed.", Text("TextMessage"));
		try
		{
			// PayForTests is a static flag, so the finally block turns it off again for later
			// tests.
			AppStore.PayForTests = true;
			shop.ProductClicked(1);
			Assert.Equal("Purchase successful!", Text("TextMessage"));
			Assert.Equal(10000, Saved(EKeys.KEY_TOTAL_GOLDCOIN));
			Assert.Equal("10000", Text("TextGoldCoins"));
			// Product 6 gives 100 candy, product 4 turns ads off and stays available, and product
			// 9 unlocks every gun without spending gold. The index passed to ProductClicked
			// matches the InAppList index.
			shop.ProductClicked(6);
			Assert.Equal(100, Saved(EKeys.KEY_TOTAL_CANDY));
			shop.ProductClicked(4);
			Assert.False(Prefs.GetBool(EKeys.KEY_SHOW_ADS.ToString()));
			Assert.True(products[4].isAvailable);
			shop.ProductClicked(9);
			Assert.All(GameManager.Instance.InventoryManagerRef.GetAllInventoryListInfo(), g => Assert.False(g.Locked));
			Assert.Equal(10000, Saved(EKeys.KEY_TOTAL_GOLDCOIN));

			// Restore reapplies the ads-off product but adds no gold or candy again.
			Prefs.SetBool(EKeys.KEY_SHOW_ADS.ToString(), true);
			shop.RestorePurchaseClicked();
			Assert.Equal("Purchases restored.", Text("TextMessage"));
			Assert.False(Prefs.GetBool(EKeys.KEY_SHOW_ADS.ToString()));
			Assert.Equal(10000, Saved(EKeys.KEY_TOTAL_GOLDCOIN));
			Assert.Equal(100, Saved(EKeys.KEY_TOTAL_CANDY));
		}
		finally
		{
			AppStore.PayForTests = false;
		}
	}

	[Fact]
	public void HudController_CountsDownOnceASecondAndIgnoresASecondStart()
	{
		World(EScenes.SCENE_DESERT);
		var hud = Object.FindObjectOfType<HudController>();
		// A second StartTimer while the timer runs is ignored, so the countdown continues from 2.
		hud.StartTimer(2);
		Assert.Equal("00:02", Text("TextTimer"));
		hud.StartTimer(9);
		// Ticks land on whole seconds: 00:02 at 0.5 s, 00:01 at 1.1 s, and 00:00 with the timer
		// stopped at 2.1 s.
		EngineHost.Wait(0.5f);
		Assert.Equal("00:02", Text("TextTimer"));
		EngineHost.Wait(0.6f);
		Assert.Equal("00:01", Text("TextTimer"));
		Assert.True(hud.isTimerRunning);
		EngineHost.Wait(1f);
		Assert.Equal("00:00", Text("TextTimer"));
		Assert.False(hud.isTimerRunning);
	}

	[Fact]
	public void DateTimeHelper_FormatsMinutesAndSecondsAndCountsAge()
	{
		// 3725 seconds is 62 minutes 5 seconds; only the minutes past the hour show, giving 02:05.
		Assert.Equal("02:05", DateTimeHelper.getFormattedTimeFromSecond(3725));
		Assert.Equal("00:59", DateTimeHelper.getFormattedTimeFromSecond(59));
		var born = DateTime.Today.AddYears(-20);
		Assert.Equal(20, DateTimeHelper.CalculateAge(born.ToString("yyyy-MM-dd")));
		// A birthday tomorrow means the 20th year isn't complete yet, giving 19.
		Assert.Equal(19, DateTimeHelper.CalculateAge(born.AddDays(1).ToString("yyyy-MM-dd")));
	}

	[Fact]
	public void Fader_LoadsThroughTheLoadingScreenAndBlocksTouchesWhileFading()
	{
		EngineHost.Wait(0.6f);
		// With the loading flag, the game goes through the loading scene. At 0.55 s that scene is
		// up with touches passing through; at 1.05 s its canvas blocks raycasts. Two seconds later
		// the target is loaded and set as CurrentLevelId.
		Fader.Instance.FadeAndLoad((int)EScenes.SCENE_CHARACTERSTATS, true);
		EngineHost.Wait(0.55f);
		Assert.Equal((int)EScenes.SCENE_LOADING, EngineHost.SceneIndex);
		Assert.False(Obj("CanvasLoading").GetComponent<CanvasGroup>().blocksRaycasts);
		EngineHost.Wait(0.5f);
		Assert.True(Obj("CanvasLoading").GetComponent<CanvasGroup>().blocksRaycasts);
		EngineHost.Wait(2f);
		Assert.Equal((int)EScenes.SCENE_CHARACTERSTATS, EngineHost.SceneIndex);
		Assert.Equal((int)EScenes.SCENE_CHARACTERSTATS, GameManager.Instance.CurrentLevelId);

		// Without the flag, the target scene loads directly within 0.6 s.
		Fader.Instance.FadeAndLoad((int)EScenes.SCENE_MAINMENU);
		EngineHost.Wait(0.6f);
		Assert.Equal((int)EScenes.SCENE_MAINMENU, EngineHost.SceneIndex);
	}

	[Fact]
	public void ScreenHandler_PauseHaltsTimeAndControlsResumeRestoresThem()
	{
		var game = World(EScenes.SCENE_SNOW);
		var music = SoundManager.Instance.musicSource;
		var move = Object.FindObjectOfType<TouchController>().GetStick(0);
		Assert.True(music.isPlaying);
		// Pausing sets timeScale to 0, shows the pause canvas, stops the music and makes stick
		// presses not register.
		Play("touch pause");
		Assert.Equal(0f, Time.timeScale);
		Assert.True(Obj("CanvasPause").activeSelf);
		Assert.False(music.isPlaying);
		move.Press();
		Assert.False(move.JustPressed());

		// Resuming restores timeScale, hides the canvas, restarts the music and lets presses
		// register again.
		game.PauseResumeClicked();
		Assert.Equal(1f, Time.timeScale);
		Assert.False(Obj("CanvasPause").activeSelf);
		Assert.True(music.isPlaying);
		move.Press();
		Assert.True(move.JustPressed());

		// With music turned off in Prefs, a pause and resume leaves the music stopped.
		Prefs.SetBool(EKeys.KEY_MUSIC.ToString(), false);
		game.PauseClicked();
		game.PauseResumeClicked();
		Assert.False(music.isPlaying);
	}

	[Fact]
	public void NotificationPoolManager_ShowsQueuedMessagesOneAfterAnother()
	{
		World(EScenes.SCENE_BARNYARD);
		var pool = Object.FindObjectOfType<NotificationPoolManager>();
		// Both messages are queued. The first stays for at least 1.5 s, and by 3 s the second,
		// localized by its key, has replaced it.
		pool.ShowNotificationMessage("achievement_firstkill_complete");
		pool.ShowNotificationMessage("achievement_kill25_complete");
		Assert.Equal("First kill!", Text("TextNotification"));
		EngineHost.Wait(1.5f);
		Assert.Equal("First kill!", Text("TextNotification"));
		EngineHost.Wait(1.5f);
		Assert.True(Obj("QuestNotification").activeSelf);
		Assert.Equal(I2.Loc.ScriptLocalization.Get("achievement_kill25_complete"), Text("TextNotification"));
	}
}
