// Host program: the tutorial (scene 9) and its enemy prefab, built as the scene file and the inspector would
// hold them.
using Opsive.ThirdPersonController;
using UnityEngine;
using UnityEngine.UI;

public static class TutorialScene
{
	/// <summary>
	/// The prefab is built in Register and handed to TutorialController when scene 9 builds, so
	/// Register must run first.
	/// </summary>
	static GameObject enemyPrefab;

	public static void Register()
	{
		// The prefab root is tagged EnemyZom.
		enemyPrefab = EngineHost.Prefab("EnemyTutZombie", root =>
		{
			root.tag = "EnemyZom";
			var animator = root.AddComponent<Animator>();
			WorldScenes.AttackEvent(animator);
			var agent = Build.Add<NavMeshAgent>(root, "speed", 1.5f);
			var controller = root.AddComponent<EnemyTutController>();
			// The controller is added before movement and attack because both take it as
			// enemyControllerRef. The controller's own animator and movement references are set
			// afterwards.
			var movement = Build.Add<EnemyTutMovement>(root, "movementSpeed", 1.5f, "enemyControllerRef", controller, "navMeshAgentRef", agent);
			Build.Set(controller, "animatorRef", animator);
			Build.Set(controller, "enemyMovementRef", movement);
			var attack = Build.Add<EnemyTutAttack>(root, "enemyControllerRef", controller, "attackDamage", 10);
			Build.Add<EnemyTutEventObserver>(root, "enemyControllerRef", controller, "enemyAttackRef", attack);
			Image fill;
			var bar = WorldScenes.HealthBar(root.transform, out fill);
			// The enemy starts with 50 health. The slider and fill come from the health bar built
			// on the same root.
			Build.Add<EnemyTutHealth>(root, "health", 50f, "healthSlider", bar, "healthFill", fill, "enemyControllerRef", controller,
				"hitParticles", WorldScenes.Particle("HitParticles", root.transform), "deathParticles", WorldScenes.Particle("DeathParticles", root.transform));
			// The enemy's collider is a trigger of radius 1, while the player's is a plain
			// collider of radius 0.5.
			Build.Add<Collider>(root, "isTrigger", true, "radius", 1f);
		});
		EngineHost.RegisterScene(9, "Tutorial", Tutorial);
	}

	// 9: welcome, then the move stick, the aim zone and the fire zone, each after the last; then an enemy
	// walks in from one of the spawn points. The skip zone is live at every step.
	static void Tutorial()
	{
		// The controller's object is tagged GameController.
		var tutorial = Build.Go("TutorialController", null, "GameController").AddComponent<TutorialController>();

		var canvas = Build.Canvas("CanvasTutorial");
		var textMessage = Build.Label("TextMessage", canvas.transform);
		var messageBox = Build.Img("MessageBox", canvas.transform);
		var messageInBox = Build.Label("TextMessageInBox", messageBox.transform);
		var left = Build.Img("LeftScreen", canvas.transform);
		// The left and right screens start hidden.
		left.gameObject.SetActive(false);
		var right = Build.Img("RightScreen", canvas.transform);
		right.gameObject.SetActive(false);
		Image fill;
		var healthSlider = WorldScenes.Bar("HealthSlider", canvas.transform, out fill);
		var damageImage = Build.Img("DamageImage", canvas.transform);
		// The damage image starts fully transparent.
		damageImage.color = Color.clear;
		var controls = Build.Canvas("CanvasTouchControls");
		var touch = WorldScenes.Touch(controls.transform);

		// The player sits at the origin, tagged Player. Commands.Walk finds it through that tag
		// plus the RigidbodyCharacterController added below, and Commands.Shoot through the tag
		// plus the InventoryHandler.
		var player = WorldScenes.At("Player", null, Vector3.zero, "Player");
		Build.Add<PlayerTutHealth>(player, "health", 100f, "healthSlider", healthSlider, "damageImage", damageImage);
		Build.Add<InventoryHandler>(player, "projectile", WorldScenes.projectilePrefab);
		Build.Add<Collider>(player, "radius", 0.5f);
		player.AddComponent<RigidbodyCharacterController>();
		WorldScenes.Gun(player);
		// Ray, the dreaming boy, idles between three animations; each clip ends in IdleOver.
		var ray = Build.Go("Ray", player.transform);
		var rayAnimator = ray.AddComponent<Animator>();
		// The event named IdleOver is registered at 4 on randIndex, the clip the comment above
		// describes.
		rayAnimator.AddEvent("randIndex", "IdleOver", 4f);
		Build.Add<RayTutController>(ray, "animatorRef", rayAnimator);

		// The camera starts 2.5 units up and 4 behind the origin.
		var mainCamera = WorldScenes.At("Main Camera", null, new Vector3(0f, 2.5f, -4f), "MainCamera");
		mainCamera.AddComponent<Camera>();
		Build.Add<CameraShoot>(mainCamera, "zoomFov", 40, "speed", 5f);

		// Spawn points lie 10 to 12 units ahead of the player, two of them 6 units to either side.
		var spawns = WorldScenes.Points("EnemySpawnPoints", new Vector3(-6f, 0f, 10f), new Vector3(6f, 0f, 10f), new Vector3(0f, 0f, 12f));

		// TutorialController's references are set last, after every object they point to exists.
		Build.Set(tutorial, "touchControllerRef", touch);
		Build.Set(tutorial, "messageBox", messageBox.gameObject);
		Build.Set(tutorial, "textMessage", textMessage);
		Build.Set(tutorial, "messageInBox", messageInBox);
		Build.Set(tutorial, "leftScreenRef", left.gameObject);
		Build.Set(tutorial, "rightScreenRef", right.gameObject);
		Build.Set(tutorial, "enemyRootPoint", spawns);
		Build.Set(tutorial, "enemyPrefab", enemyPrefab);
		Build.Set(tutorial, "playerRef", player);
	}
}
