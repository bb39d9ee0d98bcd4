// Host program: the loader, video, splash, loading and menu scenes (0, 7, 8, 10-16) and the prefabs they load,
// built as the scene files and the inspector would hold them.
using System;
using System.Linq;
using I2.Loc;
using UnityEngine;
using UnityEngine.UI;

public static class MenuScenes
{
	/// <summary>
	/// This field is filled in Register and read by MainMenu's SnoringController. Register must
	/// therefore have run before scene 11 is built.
	/// </summary>
	static GameObject snoreImage;

	/// <summary>
	/// Scene builders are stored by index and only run later, when that scene loads. ButtonMap and
	/// TextUpgrade become named resources, while SnoreImage is kept only in the field above.
	/// </summary>
	public static void Register()
	{
		EngineHost.RegisterScene(0, "GameLoader", GameLoader);
		EngineHost.RegisterScene(7, "VideoPlay", VideoPlay);
		EngineHost.RegisterScene(8, "Splash", Splash);
		EngineHost.RegisterScene(10, "Loading", Loading);
		EngineHost.RegisterScene(11, "MainMenu", MainMenu);
		EngineHost.RegisterScene(12, "CharacterStats", CharacterStats);
		EngineHost.RegisterScene(13, "MapSelection", MapSelection);
		EngineHost.RegisterScene(14, "Achievements", Achievements);
		EngineHost.RegisterScene(15, "Inventory", Inventory);
		EngineHost.RegisterScene(16, "InApp", InApp);

		EngineHost.RegisterResource("ButtonMap", EngineHost.Prefab("ButtonMap", root =>
		{
			// A prefab root is not made through Build.UI, so it gets its RectTransform here by
			// hand. Its Button child holds ImageLoc and TextMode.
			root.AddComponent<RectTransform>();
			var button = Build.Button("Button", root.transform, null);
			Build.Img("ImageLoc", button.transform);
			Build.Label("TextMode", button.transform);
		}));
		EngineHost.RegisterResource("TextUpgrade", EngineHost.Prefab("TextUpgrade", root =>
		{
			root.AddComponent<RectTransform>();
			root.AddComponent<Text>();
		}));
		snoreImage = EngineHost.Prefab("SnoreImage", root =>
		{
			root.AddComponent<RectTransform>();
			root.AddComponent<Image>().sprite = Build.Sprite("Snore");
			root.AddComponent<SnoreEffect>();
		});
	}

	static AudioClip[] Clips(Type names)
	{
		// Enum.GetNames returns names sorted by underlying value, so the array follows the enum's
		// numeric order. For an enum numbered from 0 up, index n holds the blank clip named after
		// value n.
		return Enum.GetNames(names).Select(Build.Clip).ToArray();
	}

	// The coin and candy totals most screens show.
	static (Text coins, Text candy) Totals(Transform parent)
	{
		// Each scene hands these two labels to its own controller's totalGoldCoins and totalCandy
		// fields.
		return (Build.Label("TextGoldCoins", parent), Build.Label("TextCandy", parent));
	}

	// 0: the managers kept across scenes, then the loader that opens the video.
	static void GameLoader()
	{
		Build.Add<PlayerPrefsPlus>(Build.Go("PlayerPrefsPlus"));

		var manager = Build.Go("GameManager");
		// LevelManager takes the enemy asset built by WorldScenes and LevelInfo from the
		// registered resources.
		var levels = Build.Add<LevelManager>(manager, "EnemyAsset", WorldScenes.EnemyAsset(), "LevelAsset", Build.Asset<LevelInfo>("LevelInfo"));
		var inventory = Build.Add<InventoryManager>(manager, "inventoryAsset", Build.Asset<InventoryInfo>("InventoryInfo"));
		var achievements = Build.Add<AchievementsManager>(manager, "AchievementsAsset", Build.Asset<AchievementsInfo>("AchievementsInfo"));
		// GameManager is added after the three managers it references on the same object, so
		// Build.Set can store the finished instances.
		Build.Add<GameManager>(manager, "LevelManagerRef", levels, "InventoryManagerRef", inventory, "AchievementsManagerRef", achievements);

		var fader = Build.UI("Fader");
		// Commands.Click refuses every click while the Fader's object is active.
		Build.Add<Fader>(fader, "fadeImage", Build.Img("ImageFade", fader.transform), "fadeColor", Color.black, "fadeSpeed", 0.5f);

		var sound = Build.Go("SoundManager");
		// Arguments are evaluated left to right. The first AudioSource added becomes musicSource
		// and the second sfxSource, both on the same object.
		Build.Add<SoundManager>(sound, "musicSource", sound.AddComponent<AudioSource>(), "sfxSource", sound.AddComponent<AudioSource>(),
			"musicClips", Clips(typeof(EGameMusic)), "sfxClips", Clips(typeof(EGameSfx)));

		Build.Add<InAppManager>(Build.Go("InAppManager"), "inAppAsset", Build.Asset<InAppInfo>("InAppInfo"));
		Build.Add<GameCenterManager>(Build.Go("GameCenterManager"), "AppleLeaderboardId", "leaderboard_dreams", "AndroidLeaderboardId", "leaderboard_dreams");
		Build.Add<AdMobAdController>(Build.Go("AdMobAdController"));
		Build.Add<GameThriveController>(Build.Go("GameThriveController"), "GoogleLiteId", "onesignal-app-id", "GoogleLiteProjectId", "google-project-number");
		// The third argument to Go is the tag, so this object is tagged GoogleAnalytics.
		Build.Add<GoogleAnalyticsV4>(Build.Go("GoogleAnalytics", null, "GoogleAnalytics"));
		var language = Build.Go("LanguageLoader");
		language.AddComponent<SetLanguage>();
		language.AddComponent<DefaultLanguageLoader>();
		Build.Add<ShareGameController>(Build.Go("ShareGameController"));
		var fps = Build.UI("DisplayFps");
		// The int 24 is stored as is if fontSize is an int field, or passed through ChangeType
		// otherwise.
		Build.Add<DisplayFps>(fps, "textFps", Build.Label("TextFps", fps.transform), "fontSize", 24, "fontColor", Color.white);

		// GameLoaderController is created after every manager in this scene exists.
		Build.Add<GameLoaderController>(Build.Go("GameLoader"));
	}

	// 7: the intro movie, then the splash.
	static void VideoPlay()
	{
		Build.Add<VideoPlayer>(Build.Go("VideoPlayer"), "startDelay", 0.5f, "endDelay", 0.5f,
			"loadSceneAfterVideo", EScenes.SCENE_SPLASH, "fileName", "intro.mp4");
	}

	// 8: "loading", then "tap to continue"; the tap goes to the tutorial.
	static void Splash()
	{
		var canvas = Build.Canvas("CanvasSplash");
		Build.Img("ImageBackground", canvas.transform).sprite = Build.Sprite("SplashBackground");
		var message = Build.Label("TextMessage", canvas.transform);
		// The controller exists before the button because the button's listener is bound to this
		// SplashController instance. tapObj is set afterwards, once the button object exists.
		var splash = Build.Add<SplashController>(Build.Go("SplashController"), "textMessage", message);
		var tap = Build.Button("ButtonTap", canvas.transform, splash.TapToContinueClicked);
		// FadeInOutText on the tap button works on the same TextMessage label that
		// SplashController writes.
		Build.Add<FadeInOutText>(tap.gameObject, "speed", 0.8f, "textTap", message);
		Build.Set(splash, "tapObj", tap.gameObject);
	}

	// 10: a random tip, then the scene LoadingManager.sceneToLoad names.
	static void Loading()
	{
		var canvas = Build.Canvas("CanvasLoading");
		var tips = new loadingData[5];
		for (int i = 0; i < tips.Length; i++)
			tips[i] = new loadingData { imageCharacter = Build.Sprite("LoadingCharacter" + (i + 1)), textDescription = "loadingtip_" + (i + 1) };
		Build.Add<LoadingManager>(Build.Go("LoadingManager"), "imageCharacter", Build.Img("ImageCharacter", canvas.transform),
			"textDescription", Build.Label("TextDescription", canvas.transform), "data", tips);
	}

	// 11: the bedroom with its five room buttons, the settings screens and the daily-reward popup.
	static void MainMenu()
	{
		// MenuController is created first so that every button below can bind its listener to this
		// instance.
		var menu = Build.Add<MenuController>(Build.Go("MenuController"));
		var canvas = Build.Canvas("CanvasMenu");
		var room = canvas.transform;
		Build.Add<HeaderTextChange>(Build.UI("Header", room), "textMessage", Build.Label("TextHeader", room), "headerText", new[] { "header_1", "header_2", "header_3" });
		var (coins, candy) = Totals(room);

		var rooms = new[] {
			Build.Button("ButtonRay", room, menu.RayClicked),
			Build.Button("ButtonPiggy", room, menu.PiggyClicked),
			Build.Button("ButtonRibbon", room, menu.RibbonClicked),
			Build.Button("ButtonToyBox", room, menu.ToyBoxClicked),
			Build.Button("ButtonComputer", room, menu.ComputerClicked) };
		// MenuData entries follow the rooms array order, from Ray at 0 to Computer at 4. Each
		// pairs the button's own FadeInOutImage and Animator with an ArrowPoint child, whose
		// RectTransform exists because Build.UI added it.
		var data = rooms.Select(b => new MenuData {
			fadeImage = Build.Add<FadeInOutImage>(b.gameObject, "animatorRef", b.gameObject.AddComponent<Animator>()),
			arrowPoints = Build.UI("ArrowPoint", b.transform).GetComponent<RectTransform>() }).ToArray();
		var arrow = Build.Img("ImageArrow", room);
		Build.Button("ButtonSettings", room, menu.SettingsClicked);
		var glow = Build.UI("NightLight", room);
		Build.Add<GlowController>(glow, "animatorRef", glow.AddComponent<Animator>());
		var snore = Build.UI("Snore", room);
		// snoreTr is the Snore object's own RectTransform, and snoreImage is the prefab built in
		// Register.
		Build.Add<SnoringController>(snore, "snoreImage", snoreImage, "snoreTr", snore.GetComponent<RectTransform>(), "snoreRate", 2f);

		var settings = Build.UI("CanvasSettings", room);
		var music = Build.Button("ButtonMusic", settings.transform, menu.MusicToggle);
		var sfx = Build.Button("ButtonSfx", settings.transform, menu.SfxToggle);
		Build.Button("ButtonReview", settings.transform, menu.ReviewClicked);
		Build.Button("ButtonLanguages", settings.transform, menu.LanguagesClicked);
		Build.Button("ButtonCredits", settings.transform, menu.CreditsClicked);
		Build.Button("ButtonMoreGames", settings.transform, menu.MoreGamesClicked);
		Build.Button("ButtonResetGame", settings.transform, menu.ResetGameClicked);
		Build.Button("ButtonHelp", settings.transform, menu.HelpClicked);
		Build.Button("ButtonLeaderboard", settings.transform, menu.LeaderboardClicked);
		Build.Button("ButtonTutorial", settings.transform, menu.TutorialClicked);
		Build.Button("ButtonShare", settings.transform, menu.ShareClicked);
		Build.Button("ButtonSettingsClose", settings.transform, menu.SettingsCloseClicked);
		var credits = Build.UI("CanvasCredits", room);
		Build.Button("ButtonCreditsClose", credits.transform, menu.CreditsCloseClicked);
		var languages = Build.UI("CanvasLanguages", room);
		// Nine buttons are made, each with its own SetLanguage holding the English name; for
		// example, ButtonFrench gets "French". The listener is attached after the field is set.
		foreach (var name in new[] { "English", "Arabic", "Chinese", "French", "Japanese", "Korean", "Portuguese", "Russian", "Spanish" })
		{
			var b = Build.Button("Button" + name, languages.transform, null);
			var setter = Build.Add<SetLanguage>(b.gameObject, "_Language", name);
			b.onClick.AddListener(setter.ApplyLanguage);
		}
		Build.Button("ButtonLanguagesClose", languages.transform, menu.LanguagesCloseClicked);
		var help = Build.UI("CanvasHelp", room);
		Build.Button("ButtonHelpClose", help.transform, menu.HelpCloseClicked);
		var reset = Build.UI("CanvasResetMessage", room);
		Build.Button("ButtonResetYes", reset.transform, menu.ResetYesClicked);
		Build.Button("ButtonResetNo", reset.transform, menu.ResetNoClicked);
		// These four screens start hidden. The same four, in the same order, are stored in
		// menuScreen below.
		foreach (var screen in new[] { settings, credits, languages, help }) screen.SetActive(false);

		Build.Set(menu, "arrowRef", arrow.gameObject);
		Build.Set(menu, "menuDataList", data);
		Build.Set(menu, "totalGoldCoins", coins);
		Build.Set(menu, "totalCandy", candy);
		Build.Set(menu, "menuScreen", new[] { settings, credits, languages, help });
		Build.Set(menu, "messageScreenRef", reset);
		// Switch adds a SwitchImage onto the music and sfx buttons themselves and returns it for
		// these fields.
		Build.Set(menu, "switchMusicRef", Switch(music, ESprite.SOUND_MUSIC));
		Build.Set(menu, "switchSfxRef", Switch(sfx, ESprite.SOUND_SFX));

		Build.Add<DailyRewards>(Build.Go("DailyRewards"));
		var popup = Build.Canvas("DailyRewardsCanvas");
		// The popup's controller gets the MenuController built above. Its four buttons bind to
		// that DailyRewardsCanvas instance.
		var rewards = Build.Add<DailyRewardsCanvas>(popup, "rewardAmount", Build.Label("TextRewardAmount", popup.transform), "menuControllerRef", menu);
		Build.Button("ButtonClaim", popup.transform, rewards.OnClaimClick);
		Build.Button("ButtonResetRewards", popup.transform, rewards.OnResetClick);
		Build.Button("ButtonAdvanceDay", popup.transform, rewards.OnAdvanceDayClick);
		Build.Button("ButtonAdvanceHour", popup.transform, rewards.OnAdvanceHourClick);
	}

	static SwitchImage Switch(Button button, ESprite state)
	{
		// Only SOUND_MUSIC selects the Music sprites; every other state gets the Sfx pair. For
		// example, MusicOn and MusicOff.
		string name = state == ESprite.SOUND_MUSIC ? "Music" : "Sfx";
		return Build.Add<SwitchImage>(button.gameObject, "State", state, "currSprite", button.GetComponent<Image>(),
			"spriteOn", Build.Sprite(name + "On"), "spriteOff", Build.Sprite(name + "Off"));
	}

	// 12: the character's totals and lifetime stats.
	static void CharacterStats()
	{
		var canvas = Build.Canvas("CanvasStats").transform;
		var (coins, candy) = Totals(canvas);
		var stats = Build.Add<CharacterStatsController>(Build.Go("CharacterStatsController"), "totalGoldCoins", coins, "totalCandy", candy);
		foreach (var field in new[] { "gamesPlayed", "totalKills", "totalBarnPlayed", "totalCrystalMinePlayed", "totalSwampPlayed",
			"totalAlienPlayed", "totalDesertPlayed", "dreamsCompleted", "dreamsFailed" })
			Build.Set(stats, field, Build.Label("Text" + char.ToUpper(field[0]) + field.Substring(1), canvas));
		Build.Button("ButtonBack", canvas, stats.BackClicked);
	}

	// 13: the world map: mission buttons from ButtonMap, the start-mission popup and the dialogue bubble.
	static void MapSelection()
	{
		var map = Build.Add<MapController>(Build.Go("MapController"));
		var canvas = Build.Canvas("CanvasMap");
		var (coins, candy) = Totals(canvas.transform);
		Build.Button("ButtonBack", canvas.transform, map.BackClicked);
		string[] worlds = { "AlienWorld", "Desert", "Snow", "Barnyard", "Swamp", "CrystalMine" };
		var images = new ImageData[worlds.Length];
		for (int w = 0; w < worlds.Length; w++)
		{
			var root = Build.Add<RootPoint>(Build.UI(worlds[w] + "RootPoint", canvas.transform));
			for (int p = 0; p < 3; p++)
				Build.Add<SpawnPoint>(Build.UI("SpawnPoint" + (p + 1), root.transform)).transform.position = new Vector3(100 * w + 20, 60 * p + 40, 0);
			// Each root goes into the MapController field named after its world, such as
			// SnowRootPoint.
			Build.Set(map, worlds[w] + "RootPoint", root);
			// World index w maps to scene value w+1, so AlienWorld gets 1 and CrystalMine gets 6.
			// Reordering the worlds array changes which scene each entry names.
			images[w] = new ImageData { sceneId = (EScenes)(w + 1), popupImage = Build.Sprite("Popup" + worlds[w]),
				buttonImages = new[] { Build.Sprite("Button" + worlds[w] + "1"), Build.Sprite("Button" + worlds[w] + "2") } };
		}

		var popup = Build.UI("CanvasStartMission", canvas.transform);
		Build.Button("ButtonStartMission", popup.transform, map.StartMissionClicked);
		Build.Button("ButtonCloseMission", popup.transform, map.CloseMissionPopup);

		var dialogue = Build.UI("CanvasDialogue", canvas.transform);
		var bubble = Build.UI("DialogueBubble", dialogue.transform);
		bubble.AddComponent<Animator>().AddEvent("HideState", "HideDialogueDone", 0.5f);
		var line = Build.Label("TextDialogue", bubble.transform);
		Build.Add<DialogueHandler>(bubble, "dialogueText", line);
		// The dialogue starts on the grandma entry with a hide delay of 4. Each of the two entries
		// carries three localisation keys.
		Build.Add<DialogueController>(dialogue, "dialogueHandlerObj", bubble, "characterImage", Build.Img("ImageCharacter", bubble.transform),
			"dialogueText", line, "dialogueCharacter", EDialogue.DIALOGUE_GRANDMA, "hideDelay", 4f, "DialogueList", new[] {
				new DialogueList { dialogueCharacter = EDialogue.DIALOGUE_GRANDMA, characterImage = Build.Sprite("Grandma"),
					dialogueText = new[] { "dialogue_grandma_1", "dialogue_grandma_2", "dialogue_grandma_3" } },
				new DialogueList { dialogueCharacter = EDialogue.DIALOGUE_BOOGEYMAN, characterImage = Build.Sprite("Boogeyman"),
					dialogueText = new[] { "dialogue_boogeyman_1", "dialogue_boogeyman_2", "dialogue_boogeyman_3" } } });

		Build.Set(map, "canvasParent", canvas);
		Build.Set(map, "objStartMission", popup);
		Build.Set(map, "totalGoldCoins", coins);
		Build.Set(map, "totalCandy", candy);
		Build.Set(map, "rewardCoins", Build.Label("TextRewardCoins", popup.transform));
		Build.Set(map, "rewardCandy", Build.Label("TextRewardCandy", popup.transform));
		Build.Set(map, "rewardXp", Build.Label("TextRewardXp", popup.transform));
		Build.Set(map, "imagePopupBanner", Build.Img("ImageBanner", popup.transform));
		Build.Set(map, "dialogueCanvas", dialogue);
		Build.Set(map, "imageData", images);
		// Both panels are hidden only after their reward labels, banner and fields are created and
		// set.
		popup.SetActive(false);
		dialogue.SetActive(false);
	}

	// 14: every achievement with its image, description and bonus.
	static void Achievements()
	{
		var canvas = Build.Canvas("CanvasAchievements").transform;
		var (coins, candy) = Totals(canvas);
		// One row is built per EAchievementId name, numbered from 1: Achievement1,
		// TextDescription1, ImageBonus1, TextBonus1, and so on.
		int count = Enum.GetNames(typeof(EAchievementId)).Length;
		var rows = new AchievementStruct[count];
		for (int i = 0; i < count; i++)
		{
			var row = Build.Img("Achievement" + (i + 1), canvas);
			rows[i] = new AchievementStruct { imageBg = row, achievementDescription = Build.Label("TextDescription" + (i + 1), row.transform),
				bonusImage = Build.Img("ImageBonus" + (i + 1), row.transform), bonusAmount = Build.Label("TextBonus" + (i + 1), row.transform) };
		}
		var controller = Build.Add<AchievementController>(Build.Go("AchievementController"), "totalGoldCoins", coins, "totalCandy", candy, "achievementData", rows);
		Build.Button("ButtonBack", canvas, controller.BackClicked);
	}

	// 15: the gun shop.
	static void Inventory()
	{
		var shop = Build.Add<InventoryController>(Build.Go("InventoryController"));
		var canvas = Build.Canvas("CanvasInventory").transform;
		var (coins, candy) = Totals(canvas);
		var mid = Build.UI("CanvasMid", canvas);
		// The eleven labels sit under CanvasMid, named from each field; for example, gunAmmoCoins
		// becomes TextGunAmmoCoins.
		foreach (var field in new[] { "gunName", "gunPrice", "gunDamageCurrent", "gunDamageUpgrade", "gunDamageCoins", "gunClipSizeCapacityMax",
			"gunClipSizeCapacityUpgrade", "gunClipSizeCoins", "gunAmmoCurrent", "gunAmmoUpgrade", "gunAmmoCoins" })
			Build.Set(shop, field, Build.Label("Text" + char.ToUpper(field[0]) + field.Substring(1), mid.transform));
		Build.Set(shop, "currencySprite", Build.Img("ImageCurrency", mid.transform));
		Build.Set(shop, "gunImage", Build.Img("ImageGun", mid.transform));
		Build.Set(shop, "anyMessage", Build.Label("TextMessage", mid.transform));
		// The Buttons array holds damage, clip size and ammo upgrades, in that order.
		Build.Set(shop, "Buttons", new[] {
			Build.Button("ButtonDamageUpgrade", mid.transform, shop.DamageUpgradeClicked),
			Build.Button("ButtonClipSizeUpgrade", mid.transform, shop.ClipSizeUpgradeClicked),
			Build.Button("ButtonAmmoUpgrade", mid.transform, shop.AmmoUpgradeClicked) });
		var buy = Build.Button("ButtonBuyOrEquip", mid.transform, shop.BuyOrEquipClicked);
		Build.Label("TextBuyOrEquip", buy.transform);
		Build.Button("ButtonLeftArrow", canvas, shop.LeftArrowPressed);
		Build.Button("ButtonRightArrow", canvas, shop.RightArrowPressed);
		Build.Button("ButtonBack", canvas, shop.BackClicked);
		var noFunds = Build.UI("CanvasNoFunds", canvas);
		Build.Button("ButtonNoFundsYes", noFunds.transform, shop.NoFundsYesClicked);
		Build.Button("ButtonNoFundsNo", noFunds.transform, shop.NoFundsNoClicked);
		// The no-funds dialog is hidden before its reference is stored in canvasMessage.
		noFunds.SetActive(false);
		Build.Set(shop, "totalGoldCoins", coins);
		Build.Set(shop, "totalCandy", candy);
		Build.Set(shop, "BuyOrEquipRef", buy);
		Build.Set(shop, "canvasMessage", noFunds);
		Build.Set(shop, "canvasMid", mid);
	}

	// 16: the in-app shop: one button a product, restore, free coins and candies, the spinner and message.
	static void InApp()
	{
		var shop = Build.Add<InAppController>(Build.Go("InAppController"));
		var canvas = Build.Canvas("CanvasInApp").transform;
		var (coins, candy) = Totals(canvas);
		// Products come from the InAppInfo resource. There is one button and one cost label per
		// entry, and costs keeps the list's order.
		var products = Build.Asset<InAppInfo>("InAppInfo").InAppList;
		var costs = new Text[products.Length];
		GameObject noAds = null;
		for (int i = 0; i < products.Length; i++)
		{
			// A copy is needed because every lambda would otherwise capture the single loop
			// variable and see its final value, products.Length.
			int id = i;
			// The first six characters are dropped, the rest is split on underscores, and each
			// piece is written with a capital followed by lower case. For example, INAPP_NOADS
			// gives "Noads", so the button is ButtonNoads.
			string name = string.Concat(products[i].productId.ToString().Substring(6).Split('_').Select(w => w.Substring(0, 1) + w.Substring(1).ToLower()));
			var b = Build.Button("Button" + name, canvas, () => shop.ProductClicked(id));
			// The price is shown with two decimals in invariant culture; for example, 0.5 becomes
			// "0.50".
			costs[i] = Build.Label("TextCost" + name, b.transform, products[i].price.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture));
			// noAds stays null when the list holds no INAPP_NOADS product, and noAdsObj is then
			// set to null.
			if (products[i].productId == EInAppProductId.INAPP_NOADS) noAds = b.gameObject;
		}
		var restore = Build.Button("ButtonRestore", canvas, shop.RestorePurchaseClicked);
		Build.Add<InAppButtonHandler>(Build.Go("InAppButtonHandler"), "RestorePurchase", restore.gameObject);
		Build.Button("ButtonFreeCoins", canvas, shop.onFreeGoldsClicked);
		Build.Button("ButtonFreeCandies", canvas, shop.onFreeCandiesClicked);
		Build.Button("ButtonBack", canvas, shop.BackClicked);
		var spinner = Build.Img("ImageSpinner", canvas);
		var message = Build.UI("CanvasMessage", canvas);
		var text = Build.Label("TextMessage", message.transform);
		Build.Button("ButtonOk", message.transform, shop.OkClicked);
		Build.Set(shop, "totalCostInfo", costs);
		Build.Set(shop, "spinnerObj", spinner.gameObject);
		Build.Set(shop, "messageObj", message);
		Build.Set(shop, "textMessage", text);
		Build.Set(shop, "totalGoldCoins", coins);
		Build.Set(shop, "totalCandy", candy);
		Build.Set(shop, "noAdsObj", noAds);
	}
}
