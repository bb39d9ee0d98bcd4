// Host program: the six worlds (scenes 1-6) and the tutorial (9), with their prefabs (enemies, bosses, pickups,
// projectile, radar marker) and the enemy asset the LevelManager of scene 0 holds, built as the scene files,
// the prefabs and the inspector would hold them.
using Opsive.ThirdPersonController;
using SWS;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class WorldScenes
{
	// Scenes 1-6 in EScenes order.
	static readonly string[] Worlds = { "AlienWorld", "Desert", "Snow", "Barnyard", "Swamp", "CrystalMine" };

	// The seven enemy kinds of a world: name, tag, walking speed. The first two are the ones low levels meet.
	static readonly string[] Kinds = { "Zombie", "Slime", "Bat", "Spider", "ZombieBig", "SlimeSmall", "ZombieFast" };
	static readonly string[] KindTags = { "EnemyZom", "EnemySlime", "EnemyBat", "EnemySpider", "EnemyZom", "EnemySlime", "EnemyZom" };
	static readonly float[] KindSpeeds = { 1.5f, 1.2f, 2.5f, 2f, 1f, 1.8f, 2.5f };

	const int EnemyLayer = 9;

	static EnemyInfo enemyAsset;
	internal static GameObject projectilePrefab;
	static GameObject ammoPrefab, healthPrefab, locatorPrefab;

	public static void Register()
	{
		var dust = EngineHost.Prefab("Dust", root =>
		{
			Build.Add<ParticleSystem>(root, "duration", 1f);
			root.AddComponent<AutoDestroyParticles>();
		});
		projectilePrefab = EngineHost.Prefab("Projectile", root =>
			Build.Add<Projectile>(root, "m_DamageEvent", "Damage", "m_DamageAmount", 10f, "m_ImpactForce", 5f, "m_Dust", dust));
		locatorPrefab = EngineHost.Prefab("RadarLocator", root =>
		{
			root.AddComponent<RectTransform>();
			Build.Add<Image>(root, "color", Color.red).sprite = Build.Sprite("RadarDot");
		});
		ammoPrefab = Pickup<AmmoPickup>("AmmoPickup");
		healthPrefab = Pickup<HealthPickup>("HealthPickup");

		enemyAsset = ScriptableObject.CreateInstance<EnemyInfo>();
		enemyAsset.name = "EnemyInfo";
		enemyAsset.EnemyList = new EnemyBase[Worlds.Length];
		for (int w = 0; w < Worlds.Length; w++)
		{
			var enemies = new GameObject[Kinds.Length];
			for (int k = 0; k < Kinds.Length; k++)
				enemies[k] = Enemy(Worlds[w] + Kinds[k], KindTags[k], KindSpeeds[k], 1f);
			enemyAsset.EnemyList[w] = new EnemyBase
			{
				sceneId = (EScenes)(w + 1),
				enemyPrefab = enemies,
				bossPrefab = new[] { Enemy(Worlds[w] + "Boss", "EnemyBoss", 1.2f, 1.5f) }
			};
			int scene = w + 1;
			EngineHost.RegisterScene(scene, Worlds[w], () => World(scene));
		}
		TutorialScene.Register();
	}

	/// <summary>The enemy and boss prefabs of each world, for LevelManager.EnemyAsset (built once per Register).</summary>
	public static EnemyInfo EnemyAsset()
	{
		return enemyAsset;
	}

	// An enemy walks to the player, attacks when the player enters its trigger (the attack clip's event hits),
	// shows a facing health bar when hit and a marker on the radar. A bat has a BatBody that drops when it dies.
	static GameObject Enemy(string name, string tag, float speed, float reach)
	{
		return EngineHost.Prefab(name, root =>
		{
			root.tag = tag;
			root.layer = EnemyLayer;
			var animator = root.AddComponent<Animator>();
			AttackEvent(animator);
			var agent = Build.Add<NavMeshAgent>(root, "speed", speed);
			var controller = root.AddComponent<EnemyController>();
			var movement = Build.Add<EnemyMovement>(root, "movementSpeed", speed, "enemyControllerRef", controller, "navMeshAgentRef", agent);
			Build.Set(controller, "animatorRef", animator);
			Build.Set(controller, "enemyMovementRef", movement);
			var attack = Build.Add<EnemyAttack>(root, "enemyControllerRef", controller);
			Build.Add<EnemyEventObserver>(root, "enemyControllerRef", controller, "enemyAttackRef", attack);
			Image fill;
			var bar = HealthBar(root.transform, out fill);
			Build.Add<EnemyHealth>(root, "health", 50f, "healthSlider", bar, "healthFill", fill, "enemyControllerRef", controller,
				"hitParticles", Particle("HitParticles", root.transform), "deathParticles", Particle("DeathParticles", root.transform));
			Build.Add<ZombieHUDLocator>(root, "hudLocatorObject", locatorPrefab);
			Build.Add<Collider>(root, "isTrigger", true, "radius", reach);
			if (tag == "EnemyBat")
				Build.Go("BatBody", root.transform).transform.localPosition = new Vector3(0f, 1.5f, 0f);
		});
	}

	// The attack clip's hit event, each time the looping clip plays (every second) while the enemy attacks.
	internal static void AttackEvent(Animator animator)
	{
		animator.AddEvent("isAttack", "OnAttackDone", 1f, true);
	}

	// The floating health bar over an enemy: a slider and its fill.
	internal static Slider HealthBar(Transform parent, out Image fill)
	{
		var canvas = Build.UI("HealthCanvas", parent);
		canvas.transform.localPosition = new Vector3(0f, 2.2f, 0f);
		return Bar("HealthBar", canvas.transform, out fill);
	}

	internal static ParticleSystem Particle(string name, Transform parent, bool active = true)
	{
		return Build.Go(name, parent, null, active).AddComponent<ParticleSystem>();
	}

	internal static GameObject At(string name, Transform parent, Vector3 position, string tag = null)
	{
		var go = Build.Go(name, parent, tag);
		go.transform.position = position;
		return go;
	}

	// A spawn root and its points.
	internal static RootPoint Points(string name, params Vector3[] positions)
	{
		var root = Build.Go(name);
		for (int i = 0; i < positions.Length; i++)
			At("SpawnPoint" + i, root.transform, positions[i]).AddComponent<SpawnPoint>();
		return root.AddComponent<RootPoint>();
	}

	internal static Slider Bar(string name, Transform parent, out Image fill)
	{
		var bar = Build.UI(name, parent);
		fill = Build.Img("Fill", bar.transform);
		return Build.Add<Slider>(bar, "interactable", false);
	}

	// Control Freak's controller: stick 0 moves, zones 0 fire, 1 aim, 2 pause, 3 skip.
	internal static TouchController Touch(Transform parent)
	{
		var go = Build.UI("TouchController", parent);
		Build.Img("ImageFire", go.transform).sprite = Build.Sprite("FireButton");
		Build.Img("ImageStick", go.transform).sprite = Build.Sprite("Stick");
		return Build.Add<TouchController>(go,
			"sticks", new[] { new TouchStick { name = "move" } },
			"touchZones", new[] { new TouchZone { name = "fire" }, new TouchZone { name = "aim" }, new TouchZone { name = "pause" }, new TouchZone { name = "skip" } });
	}

	// The player's gun effects: a flash light and particles, switched on and off by the inventory's fire events.
	internal static void Gun(GameObject player)
	{
		var gun = Build.Go("Gun", player.transform);
		gun.transform.localPosition = new Vector3(0.3f, 1.2f, 0.5f);
		var light = Build.Go("GunShootLight", gun.transform).AddComponent<Light>();
		light.enabled = false;
		var observer = Build.Add<PlayerShootObserver>(gun, "gunShootParticles", Particle("GunShootParticles", gun.transform), "gunShootLight", light);
		var inventory = player.GetComponent<InventoryHandler>();
		inventory.onFire.AddListener(observer.EnableEffects);
		inventory.onFireDone.AddListener(observer.DisableEffects);
	}

	// A blank named asset (shader, texture), as the art placeholders are.
	internal static T Blank<T>(string name) where T : Object
	{
		var asset = (T)System.Activator.CreateInstance(typeof(T), true);
		asset.name = name;
		return asset;
	}

	// A pickup on the ground: its trigger, and the prop animator it is collected through (only while idle).
	static GameObject Pickup<T>(string name) where T : MonoBehaviour
	{
		return EngineHost.Prefab(name, root =>
		{
			var prop = Build.Add<PropController>(root, "animatorRef", root.AddComponent<Animator>(), "RewardPoint", 0);
			root.AddComponent<PropEventObserver>();
			Build.Add<T>(root, "propControllerRef", prop);
			Build.Add<Collider>(root, "isTrigger", true, "radius", 1f);
		});
	}

	// One world: the level controller, spawn roots, player, cameras and camera paths, the HUD, touch controls,
	// pause, win and lose screens, the dialogue and the notification pop-up.
	static void World(int scene)
	{
		string world = Worlds[scene - 1];
		var controllerObj = Build.Go("GameController", null, "GameController");
		var controller = controllerObj.AddComponent<GameController>();

		var enemyPoints = Points("EnemySpawnPoints", new Vector3(-10f, 0f, 12f), new Vector3(10f, 0f, 12f), new Vector3(0f, 0f, 16f), new Vector3(-14f, 0f, 2f), new Vector3(14f, 0f, 2f));
		var bossPoints = Points("BossSpawnPoints", new Vector3(0f, 0f, 18f), new Vector3(-12f, 0f, 14f));
		// Ammo lies within reach of the spawn point; the health pickup waits a few steps away.
		var ammoPoints = Points("AmmoSpawnPoints", new Vector3(1f, 0f, 0f), new Vector3(-1f, 0f, 0f));
		var healthPoints = Points("HealthSpawnPoints", new Vector3(-4f, 0f, 3f), new Vector3(4f, 0f, 3f));
		var playerSpawn = At("PlayerSpawnPoint", null, Vector3.zero);

		// Particles the level plays on the player.
		var particles = Build.Go("ParticlePlayer");
		var particlePlayer = Build.Add<ParticlePlayer>(particles,
			"spawnParticle", Particle("SpawnParticle", particles.transform), "levelupParticle", Particle("LevelupParticle", particles.transform),
			"ammoPickupParticle", Particle("AmmoPickupParticle", particles.transform), "healthPickupParticle", Particle("HealthPickupParticle", particles.transform));

		// UI: HUD (0), touch controls (1), win (2), lose (3), pause (4), in EResult order; hidden until the level shows them.
		var ui = Build.UI("UI");
		var hud = Build.Canvas("CanvasGameHUD", ui.transform);
		hud.SetActive(false);
		Image fill;
		var healthSlider = Bar("HealthSlider", hud.transform, out fill);
		var xpSlider = Bar("ExperienceSlider", hud.transform, out fill);
		var textLevel = Build.Label("TextLevel", hud.transform);
		var damageImage = Build.Img("DamageImage", hud.transform);
		damageImage.color = Color.clear;
		var textTimer = Build.Label("TextTimer", hud.transform);
		textTimer.gameObject.SetActive(false);
		var textDream = Build.Label("TextDream", hud.transform);
		textDream.color = Color.clear;
		var radar = Build.Img("Radar", hud.transform);
		radar.gameObject.tag = "radar";
		radar.sprite = Build.Sprite("Radar");
		Build.Img("PlayerLocator", radar.transform).gameObject.AddComponent<PlayerHUDLocator>();
		Build.Button("ButtonPause", hud.transform, controller.PauseClicked);
		Build.Button("ButtonSwitchWeapon", hud.transform, controller.SwitchWeapon);

		var controls = Build.Canvas("CanvasTouchControls", ui.transform);
		controls.SetActive(false);
		var touch = Touch(controls.transform);
		var crosshair = Build.Img("Crosshair", controls.transform);
		Build.Add<AnimateCrossHair>(crosshair.gameObject, "m_CrosshairsColor", Color.white, "m_CrosshairsTargetColor", Color.red,
			"m_CrosshairsTargetLayer", (LayerMask)(1 << EnemyLayer), "scaleCrosshair", false, "scaleValue", new Vector2(1.2f, 1.2f));

		var screens = ui.AddComponent<ScreenHandler>();

		var win = Build.Canvas("CanvasWin", ui.transform);
		win.SetActive(false);
		var textGold = Build.Label("TextGoldCoins", win.transform);
		var textCandy = Build.Label("TextCandy", win.transform);
		var textXp = Build.Label("TextXp", win.transform);
		Build.Button("ButtonYes", win.transform, screens.YesClicked);
		Build.Button("ButtonNo", win.transform, screens.NoClicked);
		var everyplay = Build.Img("ButtonEveryplay", win.transform);
		everyplay.gameObject.SetActive(false);
		var achievementsButton = Build.Button("ButtonAchievements", win.transform, screens.ShowAchievementLeaderboard);
		achievementsButton.gameObject.SetActive(false);
		var scoreButton = Build.Button("ButtonLeaderboard", win.transform, screens.ShowScoreLeaderboard);
		scoreButton.gameObject.SetActive(false);
		Build.Add<GameWinButtonHandler>(win, "EveryplayButton", everyplay.gameObject, "AchievementButton", achievementsButton.gameObject, "SubmitScoreButton", scoreButton.gameObject);

		var lose = Build.Canvas("CanvasLose", ui.transform);
		lose.SetActive(false);
		// The boogeyman gloats over a lost dream, in one of his lines (the terms' text in the current language).
		Build.Add<BoogeymanDialogue>(lose, "textPop", Build.Label("TextBoogeyman", lose.transform),
			"dialogues", new[] { I2.Loc.ScriptLocalization.Get("dialogue_boogeyman_1"), I2.Loc.ScriptLocalization.Get("dialogue_boogeyman_2"), I2.Loc.ScriptLocalization.Get("dialogue_boogeyman_3") });
		Build.Button("ButtonYes", lose.transform, screens.YesClicked);
		Build.Button("ButtonNo", lose.transform, screens.NoClicked);
		Build.Button("ButtonLeaderboard", lose.transform, screens.ShowScoreLeaderboard);

		var pause = Build.Canvas("CanvasPause", ui.transform);
		pause.SetActive(false);
		Build.Button("ButtonResume", pause.transform, controller.PauseResumeClicked);
		Build.Button("ButtonMenu", pause.transform, controller.PauseMenuClicked);
		var music = Switch(Build.Button("ButtonMusic", pause.transform, controller.MusicToggle), ESprite.SOUND_MUSIC);
		var sfx = Switch(Build.Button("ButtonSfx", pause.transform, controller.SfxToggle), ESprite.SOUND_SFX);

		Build.Set(screens, "canvasObj", new[] { hud, controls, win, lose, pause });
		var hudController = Build.Add<HudController>(ui, "textTimer", textTimer, "textDream", textDream);

		// The achievement pop-up: its animator's hide clip ends in HideNotifDone.
		var notifications = Build.Canvas("CanvasNotification", ui.transform);
		var quest = Build.UI("QuestNotification", notifications.transform);
		quest.AddComponent<Animator>().AddEvent("HideState", "HideNotifDone", 0.05f);
		Build.Add<QuestNotificationHandler>(quest, "notificationAchievedText", Build.Label("TextNotification", quest.transform));
		var notificationHud = Build.Add<NotificationHudController>(ui, "questNotificationHandlerObj", quest);

		// The boogeyman's line, shown 3 s into the spawning; its hide clip ends in HideDialogueDone.
		var dialogue = Build.Canvas("CanvasDialogue", ui.transform);
		dialogue.SetActive(false);
		var popup = Build.UI("DialoguePopup", dialogue.transform);
		popup.AddComponent<Animator>().AddEvent("HideState", "HideDialogueDone", 0.5f);
		var dialogueText = Build.Label("TextDialogue", popup.transform);
		Build.Set(popup.AddComponent<DialogueHandler>(), "dialogueText", dialogueText);
		Build.Add<DialogueController>(dialogue, "dialogueHandlerObj", popup, "characterImage", Build.Img("ImageCharacter", popup.transform),
			"dialogueText", dialogueText, "dialogueCharacter", EDialogue.DIALOGUE_BOOGEYMAN, "hideDelay", 5f,
			"DialogueList", new[] { new DialogueList { dialogueCharacter = EDialogue.DIALOGUE_BOOGEYMAN, characterImage = Build.Sprite("Boogeyman"),
				dialogueText = new[] { "dialogue_boogeyman_1", "dialogue_boogeyman_2", "dialogue_boogeyman_3" } } });

		// The player: hidden under the cinematic camera until the level places it.
		var player = At("Player", null, new Vector3(0f, 0f, -3f), "Player");
		Build.Add<PlayerHealth>(player, "health", 100f, "healthSlider", healthSlider, "damageImage", damageImage);
		Build.Add<PlayerExperience>(player, "experienceSlider", xpSlider, "textLevel", textLevel, "particlePlayerRef", particlePlayer);
		var inventory = Build.Add<InventoryHandler>(player, "projectile", projectilePrefab);
		Build.Add<Collider>(player, "radius", 0.5f);
		player.AddComponent<RigidbodyCharacterController>();
		player.AddComponent<AudioSource>().clip = Build.Clip("Footsteps");
		var snow = Particle("SnowParticle", player.transform);
		Gun(player);

		// Cameras: gameplay (the main camera, zooming while firing), look-around (orbits the player at the end),
		// cinematic (flies one of two paths, then starts the level).
		var mainCamera = At("Main Camera", null, new Vector3(0f, 2.5f, -4f), "MainCamera");
		mainCamera.AddComponent<Camera>();
		Build.Add<CameraShoot>(mainCamera, "zoomFov", 40, "speed", 5f);
		Build.Add<CC_BleachBypass>(mainCamera, "shader", Blank<Shader>("Colorful/Bleach Bypass"), "amount", 0.3f);
		var lookCamera = At("LookAroundCamera", null, new Vector3(0f, 4f, -8f));
		lookCamera.AddComponent<Camera>();
		Build.Add<CameraOrbit>(lookCamera, "target", player.transform, "speed", 10f);
		var paths = new PathManager[2];
		for (int p = 0; p < paths.Length; p++)
		{
			var path = Build.Go("CameraPath" + p);
			float side = p == 0 ? -1f : 1f;
			paths[p] = Build.Add<PathManager>(path, "waypoints", new[] {
				At("Waypoint0", path.transform, new Vector3(8f * side, 8f, -20f)).transform,
				At("Waypoint1", path.transform, new Vector3(4f * side, 5f, -12f)).transform,
				At("Waypoint2", path.transform, new Vector3(0f, 2.5f, -4f)).transform });
		}
		var cinematic = At("CinematicCamera", null, new Vector3(-8f, 8f, -20f));
		cinematic.AddComponent<Camera>();
		Build.Add<CC_Blend>(cinematic, "shader", Blank<Shader>("Colorful/Blend"), "texture", Blank<Texture>("DreamOverlay"), "amount", 0.5f);
		var spline = Build.Add<splineMove>(cinematic, "speed", 6f);
		Build.Add<PathSelector>(cinematic, "pathContainerRef", paths, "splineMoveRef", spline, "gameControllerRef", controller);
		var cameras = Build.Add<CameraManager>(Build.Go("CameraManager"), "camType", new[] {
			new CameraBase { camMode = ECamMode.CAMERA_MODE_GAMEPLAY, cam = mainCamera },
			new CameraBase { camMode = ECamMode.CAMERA_MODE_LOOKAROUND, cam = lookCamera },
			new CameraBase { camMode = ECamMode.CAMERA_MODE_CINEMATIC, cam = cinematic } });

		// The level's helpers: the message pools, the achievement notification queue and the object pool.
		Build.Add<NotificationPoolManager>(Build.Go("NotificationPoolManager"), "gameControllerRef", controller, "showTime", 2f);
		Build.Add<ScreenMessagePool>(Build.Go("ScreenMessagePool"), "gameControllerRef", controller, "showTime", 2f);
		Build.Go("MessagePool").AddComponent<MessagePool>();
		Build.Go("ObjectPoolManager").AddComponent<ObjectPoolManager>();

		// The world's own dressing: its ambient particles, and the exit door whose trigger announces the next level.
		var ambient = Build.Go("AmbientParticles");
		var dust = Particle("AmbientDust", ambient.transform, false);
		Build.Add<ParticleSorting>(dust.gameObject, "particleSystem", dust);
		Build.Add<PlayAllParticles>(ambient, "particleSys", new[] { dust, Particle(world + "Particles", ambient.transform, false) });
		var door = At("Door", null, new Vector3(0f, 0f, 30f));
		Build.Add<Collider>(door, "isTrigger", true, "radius", 2f);
		var doorCollider = Build.Add<Collider>(Build.Go("DoorCollider", door.transform), "radius", 1.5f);
		Build.Add<DoorEvents>(door, "doorColliderRef", doorCollider);

		Build.Set(controller, "EnemySpawnPoints", enemyPoints);
		Build.Set(controller, "BossSpawnPoints", bossPoints);
		Build.Set(controller, "AmmoSpawnPoints", ammoPoints);
		Build.Set(controller, "HealthSpawnPoints", healthPoints);
		Build.Set(controller, "playerSpawnPoint", playerSpawn.transform);
		Build.Set(controller, "playerRef", player);
		Build.Set(controller, "snowParticleRef", snow.gameObject);
		Build.Set(controller, "hudControllerRef", hudController);
		Build.Set(controller, "notificationHudControllerRef", notificationHud);
		Build.Set(controller, "screenHandlerRef", screens);
		Build.Set(controller, "cameraManagerRef", cameras);
		Build.Set(controller, "AmmoPrefab", ammoPrefab);
		Build.Set(controller, "HealthPrefab", healthPrefab);
		Build.Set(controller, "touchControllerRef", touch);
		Build.Set(controller, "particlePlayerRef", particlePlayer);
		Build.Set(controller, "switchMusicRef", music);
		Build.Set(controller, "switchSfxRef", sfx);
		Build.Set(controller, "InventoryHandlerRef", inventory);
		Build.Set(controller, "textGoldCoins", textGold);
		Build.Set(controller, "textCandy", textCandy);
		Build.Set(controller, "textXp", textXp);
		Build.Set(controller, "dialogueCanvas", dialogue);
	}

	static SwitchImage Switch(Button button, ESprite state)
	{
		return Build.Add<SwitchImage>(button.gameObject, "State", state, "currSprite", button.GetComponent<Image>(),
			"spriteOn", Build.Sprite(state + "_On"), "spriteOff", Build.Sprite(state + "_Off"));
	}
}
