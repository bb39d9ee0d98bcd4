/*
 * Runs one level of the game scene, from setup through spawning to the win or lose screen. Start
 * caches the spawn point arrays and the current level and enemy data from GameManager's level
 * manager, hides the player and puts the camera in cinematic mode. StartLevel records play counts,
 * places and arms the player and drops a first ammo and health pickup. SpawnAllObjects then starts
 * a repeating Invoke loop that spawns enemies, either up to the level's spawn count followed by an
 * optional boss, or on a survival timer capped by a counter shared on GameManager. Wins come from
 * comparing totalKillCount with the spawn count, or from the HUD timer ending; GameOverWin and
 * GameOverLose update PlayerPrefsPlus stats, block player input and show the result canvas four
 * seconds later.
 */
using UnityEngine;
using UnityEngine.UI;
using Opsive.ThirdPersonController;
using System.Collections.Generic;

public class GameController : MonoBehaviour
{
	#region Custom variables

    /// <summary>
    /// Its spawnPoints array is cached into enemyPoints in Start; the other three RootPoint fields
    /// below feed bossPoints, ammoPoints and healthPoints the same way.
    /// </summary>
    [SerializeField]
    private RootPoint EnemySpawnPoints;

    [SerializeField]
    private RootPoint BossSpawnPoints;

    [SerializeField]
    private RootPoint AmmoSpawnPoints;

    [SerializeField]
    private RootPoint HealthSpawnPoints;

    [SerializeField]
    private Transform playerSpawnPoint;

    [SerializeField]
    private GameObject playerRef;

    /// <summary>
    /// Any inspector value is replaced in Start by the player's child named SnowParticle, which
    /// SetPlayer shows only in the snow scene.
    /// </summary>
    [SerializeField]
    private GameObject snowParticleRef;

    [SerializeField]
    public HudController hudControllerRef;

    [SerializeField]
    public NotificationHudController notificationHudControllerRef;

    [SerializeField]
    private ScreenHandler screenHandlerRef;

    [SerializeField]
    public CameraManager cameraManagerRef;

    [SerializeField]
    private GameObject AmmoPrefab;

    [SerializeField]
    private GameObject HealthPrefab;

    [SerializeField]
    private TouchController touchControllerRef;

    public ParticlePlayer particlePlayerRef;

    /// <summary>
    /// Not changed in this class; IsGameWin and GameWin compare it with totalSpawnCount to decide a
    /// kill-all or boss-fight win.
    /// </summary>
    [HideInInspector]
    public int totalKillCount;

    [SerializeField]
    private SwitchImage switchMusicRef;

    [SerializeField]
    private SwitchImage switchSfxRef;

    [SerializeField]
    private InventoryHandler InventoryHandlerRef;

    [SerializeField]
    private Text textGoldCoins;

    [SerializeField]
    private Text textCandy;

    [SerializeField]
    private Text textXp;

    [SerializeField]
    private GameObject dialogueCanvas;

    /// <summary>
    /// Found in Start on the object tagged GoogleAnalytics and used by both game-over methods to
    /// log the result.
    /// </summary>
    private GoogleAnalyticsV4 googleAnalyticsRef;

    #endregion


    #region Vars + Refs

    /// <summary>
    /// Holds the most recent ammo pickup; SpawnBonus and SpawnAmmo each overwrite it.
    /// </summary>
    [HideInInspector]
    public GameObject AmmoBonusRef;
    /// <summary>
    /// Counts normal enemies spawned by SpawnGhosts; once it reaches totalSpawnCount (the level's
    /// spawnCount) the loop stops or moves on to the boss.
    /// </summary>
    private int currSpawnCount;
    private int totalSpawnCount;

    /// <summary>
    /// Each picker keeps its own previous index so the same slot is not chosen twice in a row; -1
    /// means nothing has been picked yet, so the first random value is always accepted.
    /// </summary>
    private int prevEnemySpawnIndex = -1;
    private int prevBossSpawnIndex = -1;
    private int prevAmmoSpawnIndex = -1;
    private int prevHealthSpawnIndex = -1;
    private int prevEnemySpawnPositionIndex = -1;
    private int prevBossSpawnPositionIndex = -1;

    /// <summary>
    /// Stays -1 until SetupWeapon loads the primary gun id; SwitchWeapon steps it forward from
    /// there.
    /// </summary>
    private int currWeapon = -1;

    private EnemyBase enemyBase;

    [HideInInspector]
    public LevelBase levelBase;

    /// <summary>
    /// How many leading entries of enemyPrefab may be spawned, set by EnemySpawnCount from the
    /// player level; GetRandomEnemyIndex picks only below this bound.
    /// </summary>
    private int enemySpawnLength;

    private SpawnPoint[] enemyPoints;
    private SpawnPoint[] bossPoints;
    private SpawnPoint[] ammoPoints;
    private SpawnPoint[] healthPoints;

    /// <summary>
    /// Starts true and is not cleared in this class; GameOverWin reads it to grant the no-damage
    /// achievement.
    /// </summary>
    [HideInInspector]
    public bool bCompletedLevelwithoutTakingDamage = true;

    #endregion


    #region Monobehaviours

    /// <summary>
    /// Mostly checks that serialized references are set and logs the missing ones. It also keeps an
    /// order: enemyBase is fetched before EnemySpawnCount runs, because that method falls back to
    /// enemyBase.enemyPrefab.Length.
    /// </summary>
    void Start()
    {
        // Reset so the survival cap in SpawnGhostsRepeat counts from zero for this level.
        GameManager.Instance.survivalEnemyCounter = 0;

        SoundManager.Instance.StopBackgroundMusic();

        Fader.Instance.gameControllerRef = this;
        if(Fader.Instance.gameControllerRef == null)
        {
            Debug.Log("Ref is NULL");
        }

        if(EnemySpawnPoints == null)
        {
            Debug.LogError("Enemy SpawnPoints is NULL");
        }
        else
        {
            enemyPoints = EnemySpawnPoints.spawnPoints;
        }

        if (BossSpawnPoints == null)
        {
            Debug.Log("Boss SpawnPoints is NULL");
        }
        else
        {
            bossPoints = BossSpawnPoints.spawnPoints;
        }

        if (AmmoSpawnPoints == null)
        {
            Debug.Log("Ammo SpawnPoints is NULL");
        }
        else
        {
            ammoPoints = AmmoSpawnPoints.spawnPoints;
        }

        if (HealthSpawnPoints == null)
        {
            Debug.Log("Health SpawnPoints is NULL");
        }
        else
        {
            healthPoints = HealthSpawnPoints.spawnPoints;
        }

        if(playerSpawnPoint == null)
        {
            Debug.Log("Player SpawnPoint is NULL");
        }

        if (playerRef == null)
        {
            Debug.LogError("Player is NULL");
        }
        else
        {
            // The player stays inactive until SetPlayer turns it on when StartLevel runs.
            playerRef.SetActive(false);

            snowParticleRef = playerRef.transform.FindChild("SnowParticle").gameObject;
            if(snowParticleRef == null)
            {
                Debug.Log("Snow is NULL");
            }
            else
            {
                snowParticleRef.SetActive(false);
            }
        }

        if(hudControllerRef == null)
        {
            Debug.Log("Hud Controller is NULL");
        }

        if(notificationHudControllerRef == null)
        {
            Debug.Log("Notification Hud Controller is NULL");
        }

        if(screenHandlerRef == null)
        {
            Debug.Log("ScreenHandler is NULL");
        }

        if(AmmoPrefab == null)
        {
            Debug.Log("Ammo Prefab is NULL");
        }

        if (HealthPrefab == null)
        {
            Debug.Log("Health Prefab is NULL");
        }

        if(switchMusicRef == null)
        {
            Debug.Log("SwitchMusic is NULL");
        }

        if(switchSfxRef == null)
        {
            Debug.Log("SwitchSfx is NULL");
        }

        if(InventoryHandlerRef == null)
        {
            Debug.Log("Inventory is NULL");
        }

        if(textGoldCoins == null || textCandy == null || textXp == null)
        {
            Debug.Log("Text is NULL");
        }

        if(dialogueCanvas == null)
        {
            Debug.Log("Dialogue is NULL");
        }

        if(touchControllerRef == null)
        {
            Debug.Log("Touch Controller is NULL");
        }

        if(particlePlayerRef == null)
        {
            Debug.Log("ParticlePlayer is NULL");
        }

        if(cameraManagerRef == null)
        {
            Debug.Log("CameraManager is NULL");
        }
        else
        {
            // Cinematic until SetPlayer switches to gameplay mode.
            cameraManagerRef.CameraMode = ECamMode.CAMERA_MODE_CINEMATIC;
        }

        enemyBase = GameManager.Instance.LevelManagerRef.GetCurrentLevelEnemyInfo();
        if(enemyBase == null)
        {
            Debug.Log("EnemyList is NULL");
        }
        else
        {
			// Only reached when enemyBase exists, which EnemySpawnCount's fallback needs.
			enemySpawnLength = EnemySpawnCount ();
        }

        levelBase = GameManager.Instance.LevelManagerRef.GetCurrentLevelInfo();
        if(levelBase == null)
        {
            Debug.LogError("LevelList is NULL");
        }
        else
        {
            // A missing levelBase leaves totalSpawnCount at 0.
            totalSpawnCount = levelBase.spawnCount;
        }

        googleAnalyticsRef = GameObject.FindGameObjectWithTag("GoogleAnalytics").GetComponent<GoogleAnalyticsV4>();
        if(googleAnalyticsRef == null)
        {
            Debug.Log("Object is NULL");
        }
    }

    /// <summary>
    /// Does not start enemy spawning; SpawnAllObjects does that separately. SetPlayer must run here
    /// because it activates the player and equips the gun. The first pickups are spawned through
    /// Invoke rather than by a direct call.
    /// </summary>
    public void StartLevel()
    {
        SetRecords();
        SetPlayer();
        GameManager.Instance.StartGameMusic();

        hudControllerRef.FadeInDreamText();

        Invoke("SpawnBonus", 0f);
    }

    /// <summary>
    /// Adds one to the total games played and one to the counter for the current scene. For
    /// example, SCENE_DESERT with 4 stored becomes 5; a scene not named here counts only toward the
    /// total.
    /// </summary>
    void SetRecords()
    {
        int value = PlayerPrefsPlus.Instance.GetInt(EKeys.KEY_TOTAL_GAMESPLAYED.ToString());
        PlayerPrefsPlus.Instance.SetInt(EKeys.KEY_TOTAL_GAMESPLAYED.ToString(), value + 1);

        if(levelBase.sceneId == EScenes.SCENE_ALIENWORLD)
        {
            value = PlayerPrefsPlus.Instance.GetInt(EKeys.KEY_TOTAL_ALIENWORLDPLAYED.ToString());
            PlayerPrefsPlus.Instance.SetInt(EKeys.KEY_TOTAL_ALIENWORLDPLAYED.ToString(), value + 1);
        }
        else if(levelBase.sceneId == EScenes.SCENE_DESERT)
        {
            value = PlayerPrefsPlus.Instance.GetInt(EKeys.KEY_TOTAL_DESERTPLAYED.ToString());
            PlayerPrefsPlus.Instance.SetInt(EKeys.KEY_TOTAL_DESERTPLAYED.ToString(), value + 1);
        }
        else if(levelBase.sceneId == EScenes.SCENE_SNOW)
        {
            value = PlayerPrefsPlus.Instance.GetInt(EKeys.KEY_TOTAL_SNOWPLAYED.ToString());
            PlayerPrefsPlus.Instance.SetInt(EKeys.KEY_TOTAL_SNOWPLAYED.ToString(), value + 1);
        }
        else if (levelBase.sceneId == EScenes.SCENE_BARNYARD)
        {
            value = PlayerPrefsPlus.Instance.GetInt(EKeys.KEY_TOTAL_BARNPLAYED.ToString());
            PlayerPrefsPlus.Instance.SetInt(EKeys.KEY_TOTAL_BARNPLAYED.ToString(), value + 1);
        }
        else if (levelBase.sceneId == EScenes.SCENE_CRYSTALMINE)
        {
            value = PlayerPrefsPlus.Instance.GetInt(EKeys.KEY_TOTAL_CRYSTALPLAYED.ToString());
            PlayerPrefsPlus.Instance.SetInt(EKeys.KEY_TOTAL_CRYSTALPLAYED.ToString(), value + 1);
        }
        else if (levelBase.sceneId == EScenes.SCENE_SWAMP)
        {
            value = PlayerPrefsPlus.Instance.GetInt(EKeys.KEY_TOTAL_SWAMPPLAYED.ToString());
            PlayerPrefsPlus.Instance.SetInt(EKeys.KEY_TOTAL_SWAMPPLAYED.ToString(), value + 1);
        }
    }

    /// <summary>
    /// The intro dialogue shows 3 seconds later. Survival starts the HUD timer before scheduling
    /// spawns, so isTimerRunning is already true when SpawnGhostsRepeat first runs 2 seconds later
    /// and then every 5. Other modes spawn every 4 seconds after a 2-second delay. Each call adds
    /// another repeating schedule.
    /// </summary>
    public void SpawnAllObjects()
    {
        Invoke("ShowDialogue", 3f);
        ShowTextMode();

        if (levelBase.levelMode == ELevelMode.LEVEL_MODE_SURVIVAL)
        {
            hudControllerRef.StartTimer(levelBase.survivalTimer);
            InvokeRepeating("SpawnGhostsRepeat", 2f, 5f);
        }
        else
        {
            InvokeRepeating("SpawnGhosts", 2f, 4f);
        }
    }

    /// <summary>
    /// The survival text appends survivalTimer, in seconds, formatted by DateTimeHelper; any other
    /// mode shows no text here.
    /// </summary>
    void ShowTextMode()
    {
        if(levelBase.levelMode == ELevelMode.LEVEL_MODE_KILLALL)
        {
            hudControllerRef.FadeInCustomText(I2.Loc.ScriptLocalization.Get("killallenemies"));
        }
        else if(levelBase.levelMode == ELevelMode.LEVEL_MODE_SURVIVAL)
        {
            hudControllerRef.FadeInCustomText(I2.Loc.ScriptLocalization.Get("survivefor") + " " + DateTimeHelper.getFormattedTimeFromSecond(levelBase.survivalTimer));
        }
        else if(levelBase.levelMode == ELevelMode.LEVEL_MODE_BOSSFIGHT)
        {
            hudControllerRef.FadeInCustomText(I2.Loc.ScriptLocalization.Get("modebossfight"));
        }
    }

    /// <summary>
    /// CancelInvoke with no arguments cancels every pending Invoke on this component: spawn loops,
    /// a queued SpawnAmmo and a not-yet-shown dialogue.
    /// </summary>
    void StopSpawnObjects()
    {
        CancelInvoke();
    }

    /// <summary>
    /// Moves the now-active player to the spawn point's position and rotation, then shows the HUD
    /// and equips the primary gun.
    /// </summary>
    void SetPlayer()
    {
        cameraManagerRef.CameraMode = ECamMode.CAMERA_MODE_GAMEPLAY;

        playerRef.SetActive(true);
        playerRef.transform.position = playerSpawnPoint.position;
        playerRef.transform.rotation = playerSpawnPoint.rotation;

        if(levelBase.sceneId == EScenes.SCENE_SNOW)
        {
            snowParticleRef.SetActive(true);
        }
        else
        {
            snowParticleRef.SetActive(false);
        }

        particlePlayerRef.PlaySpawnParticle();
        screenHandlerRef.ShowGameControlsAndHud();

        SetupWeapon();
    }

    void SetupWeapon()
    {
        currWeapon = (int)GameManager.Instance.PrimaryGunId;
        InventoryHandlerRef.EquipGun((EGuns)currWeapon);
    }

    /// <summary>
    /// Steps to the next gun id. On reaching TOTAL_GUNS it wraps to 2, not 0, so ids 0 and 1 are
    /// skipped when cycling. If called before SetupWeapon, the -1 start becomes 0.
    /// </summary>
    public void SwitchWeapon()
    {
        currWeapon++;

        if(currWeapon >= (int)EGuns.TOTAL_GUNS)
        {
            currWeapon = 2;
        }

        // The SFX preference gates the sound only; the gun is equipped either way.
        if(PlayerPrefsPlus.Instance.GetBool(EKeys.KEY_SFX.ToString()))
        {
            SoundManager.Instance.PlaySfxSound(EGameSfx.SOUND_SFX_SWITCHGUN,1f);
        }

        InventoryHandlerRef.EquipGun((EGuns)currWeapon);
    }

    /// <summary>
    /// Each tick spawns one enemy facing the player until currSpawnCount reaches totalSpawnCount;
    /// the next tick cancels the loop and, in boss mode, spawns one boss. Example with spawnCount
    /// 10: enemies appear at 2, 6, … 38 seconds and the boss at 42.
    /// </summary>
    void SpawnGhosts()
    {
        if (currSpawnCount < totalSpawnCount)
        {
            currSpawnCount += 1;

            int spawnIndex = GetRandomEnemyIndex();

            GameObject go = Instantiate(enemyBase.enemyPrefab[spawnIndex], GetRandomEnemySpawnPosition(), Quaternion.identity) as GameObject;
            go.transform.LookAt(playerRef.transform.position);
            PlaySpawnSound(go);
        }
        else
        {
            // Cancelling first means the boss branch runs at most once per schedule.
            CancelInvoke("SpawnGhosts");

            if (levelBase.isBossMode)
            {
                if (enemyBase.bossPrefab == null)
                {
                    Debug.Log("Boss Prefab is NULL");
                }
                else
                {
                    int spawnIndex = GetRandomBossIndex();
                    GameObject go = Instantiate(enemyBase.bossPrefab[spawnIndex], GetRandomBossSpawnPosition(), Quaternion.identity) as GameObject;
                    go.transform.LookAt(playerRef.transform.position);
                    PlaySpawnSound(go);

                    EnemyHealth enemyHealth = go.GetComponent<EnemyHealth>();
                    // Boss health is applied after Instantiate, so the boss's EnemyHealth
                    // component must be on the root object returned by Instantiate.
                    enemyHealth.SetBossHealth();
                }
            }
        }
    }

    /// <summary>
    /// Spawns while the HUD timer runs and the shared counter is 10 or below. Starting from the
    /// zero set in Start, that allows 11 spawns, since values 0 through 10 pass the check. When the
    /// timer stops, the loop ends and GameWin settles the survival win.
    /// </summary>
    void SpawnGhostsRepeat()
    {
        if (hudControllerRef.isTimerRunning)
        {
            if(GameManager.Instance.survivalEnemyCounter <= 10)
            {
                GameManager.Instance.survivalEnemyCounter += 1;

                int spawnIndex = GetRandomEnemyIndex();
                GameObject go = Instantiate(enemyBase.enemyPrefab[spawnIndex], GetRandomEnemySpawnPosition(), Quaternion.identity) as GameObject;

                go.transform.LookAt(playerRef.transform.position);
                PlaySpawnSound(go);
            }
        }
        else
        {
            CancelInvoke("SpawnGhostsRepeat");
            GameWin();
        }
    }

    void PlaySpawnSound(GameObject _obj)
    {
        // Random.Range with ints excludes the upper bound, so 0–9 are possible and values below 5
        // give a 50% chance of any spawn sound.
        if (Random.Range(0, 10) < 5)
        {
            if(PlayerPrefsPlus.Instance.GetBool(EKeys.KEY_SFX.ToString()))
            {
                // Matched on the root object's tag, so a tag set only on a child does not select a
                // sound.
                if (_obj.transform.root.tag.Equals("EnemyZom"))
                {
                    // Zombie sounds are the nine enemy voices.
                    EGameSfx _sound = EGameSfx.SOUND_SFX_ENEMYVOICE1 + Random.Range(0, 9);
                    SoundManager.Instance.PlaySfxOneShot(_sound, 1f);
                }
                else if (_obj.transform.root.tag.Equals("EnemySlime"))
                {
                    // Slime uses its two spawn sounds. Bat and spider below use the next value too,
                    // so all three share the first two sounds.
                    EGameSfx _sound = EGameSfx.SOUND_SFX_SLIMESPAWN1 + Random.Range(0, 2);
                    SoundManager.Instance.PlaySfxOneShot(_sound, 1f);
                }
                else if (_obj.transform.root.tag.Equals("EnemyBat"))
                {
                    EGameSfx _sound = EGameSfx.SOUND_SFX_SLIMESPAWN1 + Random.Range(0, 3);
                    SoundManager.Instance.PlaySfxOneShot(_sound, 1f);
                }
                else if (_obj.transform.root.tag.Equals("EnemySpider"))
                {
                    EGameSfx _sound = EGameSfx.SOUND_SFX_SLIMESPAWN1 + Random.Range(0, 3);
                    SoundManager.Instance.PlaySfxOneShot(_sound, 1f);
                }
            }
        }
    }

    /// <summary>
    /// Places one ammo and one health pickup at separate random points; only the ammo instance is
    /// kept in AmmoBonusRef.
    /// </summary>
    void SpawnBonus()
    {
        AmmoBonusRef = Instantiate(AmmoPrefab, GetRandomAmmoSpawnPosition(), Quaternion.identity) as GameObject;
        Instantiate(HealthPrefab, GetRandomHealthSpawnPosition(), Quaternion.identity);
    }

    /// <summary>
    /// Public entry for a delayed ammo respawn. A pending call is dropped by StopSpawnObjects or
    /// OnDestroy, since both use CancelInvoke.
    /// </summary>
    public void InvokeSpawnAmmo(float _time)
    {
        Invoke("SpawnAmmo", _time);
    }

    void SpawnAmmo()
    {
        AmmoBonusRef = Instantiate(AmmoPrefab, GetRandomAmmoSpawnPosition(), Quaternion.identity) as GameObject;
    }

    /// <summary>
    /// Pause input is polled each frame, and only while the touch controller is active and enabled.
    /// </summary>
    void Update()
    {
        //Pause
        if (touchControllerRef.isActiveAndEnabled)
        {
            // The pause zone stays enabled while paused, because PauseClicked
            // disables only the walk stick and the fire and aim zones.
            if(touchControllerRef.GetZone(GameConstants.ZONE_PAUSE).JustUniPressed(true, false))
            {
                PauseClicked();
            }
        }
    }

    #endregion


    #region Helper Methods

    /// <summary>
    /// Draws in [0, enemySpawnLength) and redraws while the value equals the previous pick.
    /// Example: player level 4 gives enemySpawnLength 5, so indices 0–4. enemyPrefab must have at
    /// least that many entries.
    /// </summary>
    int GetRandomEnemyIndex()
    {
		int index = Random.Range (0, enemySpawnLength);
        while (prevEnemySpawnIndex == index)
        {
            index = Random.Range(0, enemySpawnLength);
        }

        prevEnemySpawnIndex = index;
        return index;
    }

    /// <summary>
    /// Same no-repeat draw over the whole bossPrefab array, with its own previous index.
    /// </summary>
    int GetRandomBossIndex()
    {
        int index = Random.Range(0, enemyBase.bossPrefab.Length);
        while (prevBossSpawnIndex == index)
        {
            index = Random.Range(0, enemyBase.bossPrefab.Length);
        }

        prevBossSpawnIndex = index;
        return index;
    }

	/// <summary>
	/// Maps player level to the number of usable enemy prefabs: 1–2 gives 2, 3–6 gives 5, 7–10
	/// gives 7. Level 0 or below, or above 10, uses the full enemyPrefab length.
	/// </summary>
	int EnemySpawnCount()
	{
		int _playerLevel = PlayerPrefsPlus.Instance.GetInt (EKeys.KEY_PLAYER_LEVEL.ToString());
		int _no = 0;
		if (_playerLevel > 0 && _playerLevel <= 2) 
		{
			_no = 2;
		}
		else if (_playerLevel > 2 && _playerLevel <= 6) 
		{
			_no = 5;		
		}
		else if (_playerLevel > 6 && _playerLevel <= 10) 
		{
			_no = 7;		
		}
		else
		{
			_no = enemyBase.enemyPrefab.Length;
		}

		return _no;
	}

    /// <summary>
    /// Enemy and boss positions keep separate previous indices, so a boss may appear at a point
    /// just used by a normal enemy if both lists share it.
    /// </summary>
    Vector3 GetRandomEnemySpawnPosition()
    {
        int index = Random.Range(0, enemyPoints.Length);
        while (prevEnemySpawnPositionIndex == index)
        {
            index = Random.Range(0, enemyPoints.Length);
        }

        Vector3 spawnPosition = enemyPoints[index].transform.position;
        prevEnemySpawnPositionIndex = index;
        return spawnPosition;
    }

    Vector3 GetRandomBossSpawnPosition()
    {
        int index = Random.Range(0, bossPoints.Length);
        while (prevBossSpawnPositionIndex == index)
        {
            index = Random.Range(0, bossPoints.Length);
        }

        Vector3 spawnPosition = bossPoints[index].transform.position;
        prevBossSpawnPositionIndex = index;
        return spawnPosition;
    }

    /// <summary>
    /// Ammo and health pickers use their own previous indices, so one list does not constrain the
    /// other.
    /// </summary>
    Vector3 GetRandomAmmoSpawnPosition()
    {
        int index = Random.Range(0, ammoPoints.Length);
        while (prevAmmoSpawnIndex == index)
        {
            index = Random.Range(0, ammoPoints.Length);
        }

        Vector3 spawnPosition = ammoPoints[index].transform.position;
        prevAmmoSpawnIndex = index;
        return spawnPosition;
    }

    Vector3 GetRandomHealthSpawnPosition()
    {
        int index = Random.Range(0, healthPoints.Length);
        while (prevHealthSpawnIndex == index)
        {
            index = Random.Range(0, healthPoints.Length);
        }

        Vector3 spawnPosition = healthPoints[index].transform.position;
        prevHealthSpawnIndex = index;
        return spawnPosition;
    }

    /// <summary>
    /// Uses the same tests as GameWin without acting on them. Kill-all needs exactly as many kills
    /// as spawns. Boss fight needs one more, for the boss: with spawnCount 10, 11 kills. Survival
    /// always returns false here because it is won by the timer.
    /// </summary>
    public bool IsGameWin()
    {
        if(levelBase.levelMode == ELevelMode.LEVEL_MODE_KILLALL)
        {
            if (totalKillCount == totalSpawnCount)
            {
                return true;
            }
        }
        else if(levelBase.levelMode == ELevelMode.LEVEL_MODE_BOSSFIGHT)
        {
            if(totalKillCount > totalSpawnCount)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Moves the stored current dream forward by one after a win.
    /// </summary>
    void DreamIncrement()
    {
        int value = PlayerPrefsPlus.Instance.GetInt(EKeys.KEY_CURRENT_DREAM.ToString());
        int newValue = value + 1;
        PlayerPrefsPlus.Instance.SetInt(EKeys.KEY_CURRENT_DREAM.ToString(), newValue);
    }

    /// <summary>
    /// Shows each reward in its result text and adds it to the stored total. Gold and candy are
    /// ints, while experience is read and written as a float.
    /// </summary>
    void UpdateRewardsAfterWin()
    {
        //Gold
        textGoldCoins.text = levelBase.rewardCoins.ToString();
        int value = PlayerPrefsPlus.Instance.GetInt(EKeys.KEY_TOTAL_GOLDCOIN.ToString());
        int newValue = value + levelBase.rewardCoins;
        PlayerPrefsPlus.Instance.SetInt(EKeys.KEY_TOTAL_GOLDCOIN.ToString(), newValue);

        //Candy
        textCandy.text = levelBase.rewardCandy.ToString();
        value = PlayerPrefsPlus.Instance.GetInt(EKeys.KEY_TOTAL_CANDY.ToString());
        newValue = value + levelBase.rewardCandy;
        PlayerPrefsPlus.Instance.SetInt(EKeys.KEY_TOTAL_CANDY.ToString(), newValue);

        //Xp
        textXp.text = levelBase.rewardXP.ToString();
        float floatValue = PlayerPrefsPlus.Instance.GetFloat(EKeys.KEY_PLAYER_EXPERIENCE_CURRENT.ToString());
        float newFloatValue = floatValue + levelBase.rewardXP;
        PlayerPrefsPlus.Instance.SetFloat(EKeys.KEY_PLAYER_EXPERIENCE_CURRENT.ToString(), newFloatValue);
    }

    /// <summary>
    /// Rewards are applied before the dream index advances.
    /// </summary>
    void UpdateStuff()
    {
        UpdateRewardsAfterWin();
        DreamIncrement();
    }
    #endregion


    #region Game Logic

    /// <summary>
    /// Rechecks the win condition, so calling it before the goal is met does nothing. Survival mode
    /// acts only after the timer stops: it cancels all invokes, sets every object tagged as one of
    /// the four enemy kinds to the die state through its EnemyController, and then declares the
    /// win.
    /// </summary>
    public void GameWin()
    {
        if(levelBase.levelMode == ELevelMode.LEVEL_MODE_KILLALL)
        {
            if (totalKillCount == totalSpawnCount)
            {
                GameOverWin();
            }
        }
        else if(levelBase.levelMode == ELevelMode.LEVEL_MODE_SURVIVAL)
        {
            if (!hudControllerRef.isTimerRunning)
            {
                StopSpawnObjects();

                GameObject[] _list = GameObject.FindGameObjectsWithTag("EnemyZom");
                for (int i = 0; i < _list.Length; i++)
                {
                    _list[i].GetComponent<EnemyController>().EnemyState = EEnemyState.ENEMY_STATE_DIE;
                }

                GameObject[] _list2 = GameObject.FindGameObjectsWithTag("EnemySpider");
                for (int i = 0; i < _list2.Length; i++)
                {
                    _list2[i].GetComponent<EnemyController>().EnemyState = EEnemyState.ENEMY_STATE_DIE;
                }

                GameObject[] _list3 = GameObject.FindGameObjectsWithTag("EnemyBat");
                for (int i = 0; i < _list3.Length; i++)
                {
                    _list3[i].GetComponent<EnemyController>().EnemyState = EEnemyState.ENEMY_STATE_DIE;
                }

                GameObject[] _list4 = GameObject.FindGameObjectsWithTag("EnemySlime");
                for (int i = 0; i < _list4.Length; i++)
                {
                    _list4[i].GetComponent<EnemyController>().EnemyState = EEnemyState.ENEMY_STATE_DIE;
                }

                GameOverWin();
            }
        }
        else if(levelBase.levelMode == ELevelMode.LEVEL_MODE_BOSSFIGHT)
        {
            if (totalKillCount > totalSpawnCount)
            {
                GameOverWin();
            }
        }
    }

    /// <summary>
    /// Logs the win, adds one to the win streak and checks streak achievements, posts the stored
    /// total kills to the leaderboard, and bumps the completed-dreams count. It then marks the
    /// level neither active nor playing and applies rewards. Finally it switches to the look-around
    /// camera, sends Opsive's OnAllowGameplayInput false to the player, hides the HUD and shows the
    /// win screen after 4 seconds.
    /// </summary>
    public void GameOverWin()
    {
        //Starting Google Analytics tracing
        Dictionary<string, object> dict = new Dictionary<string, object>();
        dict.Add("Player Level", PlayerPrefsPlus.Instance.GetInt(EKeys.KEY_PLAYER_LEVEL.ToString()).ToString());
        dict.Add("Level Mode", levelBase.levelMode.ToString());
        dict.Add("World Played", levelBase.sceneId.ToString());
        googleAnalyticsRef.LogEvent(new EventHitBuilder()
            .SetEventCategory("GameOver")
            .SetEventAction("Dream Completed")
            .SetEventCategory("Player Level")
            .SetEventValue(PlayerPrefsPlus.Instance.GetInt(EKeys.KEY_PLAYER_LEVEL.ToString()))
            .SetEventCategory("Level Mode")
            .SetEventLabel(levelBase.levelMode.ToString())
            .SetEventCategory("World Played")
            .SetEventLabel(levelBase.sceneId.ToString()));

        //Check for achievements
        GameManager.Instance.winStreakCount += 1;
        // The streak is incremented first, so a third win in a row passes 3 to
        // CheckForAchievement.
        CheckForAchievement(GameManager.Instance.winStreakCount);

        //Send leaderboard entry
        int _score = PlayerPrefsPlus.Instance.GetInt(EKeys.KEY_TOTAL_KILLS.ToString());
        GameCenterManager.Instance.AddScoreToLeaderboard(_score);


        if (bCompletedLevelwithoutTakingDamage)
        {
            GameManager.Instance.AchievementsManagerRef.AddProgressToAchievement(EAchievementId.ACHIEVEMENT_WITHOUTLOSING_HEALTH, 1f);
        }

        int value = PlayerPrefsPlus.Instance.GetInt(EKeys.KEY_TOTAL_DREAMSCOMPLETED.ToString());
        PlayerPrefsPlus.Instance.SetInt(EKeys.KEY_TOTAL_DREAMSCOMPLETED.ToString(), value + 1);

		if (PlayerPrefsPlus.Instance.GetBool (EKeys.KEY_MUSIC.ToString())) 
		{
			SoundManager.Instance.StopBackgroundMusic();
		}

        if (PlayerPrefsPlus.Instance.GetBool(EKeys.KEY_SFX.ToString()))
        {
            SoundManager.Instance.PlaySfxOneShot(EGameSfx.SOUND_SFX_GAMEWIN, 1f);
        }

        levelBase.isActive = false;
        levelBase.isPlaying = false;

        UpdateStuff();
        cameraManagerRef.CameraMode = ECamMode.CAMERA_MODE_LOOKAROUND;
        EventHandler.ExecuteEvent(playerRef, "OnAllowGameplayInput", false);
        screenHandlerRef.ShowNoHud();

        Invoke("ShowWinScreen",4f);
    }

    /// <summary>
    /// Resets the win streak to zero and adds one to the failed-dreams count. Unlike a win, it
    /// clears only isPlaying on levelBase, not isActive, and grants no rewards.
    /// </summary>
    public void GameOverLose()
    {
        GameManager.Instance.winStreakCount = 0;

        //Starting Google Analytics tracing
        googleAnalyticsRef.LogEvent(new EventHitBuilder()
            .SetEventCategory("GameOver")
            .SetEventAction("Dream Failed")
            .SetEventCategory("Player Level")
            .SetEventValue(PlayerPrefsPlus.Instance.GetInt(EKeys.KEY_PLAYER_LEVEL.ToString()))
            .SetEventCategory("Level Mode")
            .SetEventLabel(levelBase.levelMode.ToString())
            .SetEventCategory("World Played")
            .SetEventLabel(levelBase.sceneId.ToString()));

        int value = PlayerPrefsPlus.Instance.GetInt(EKeys.KEY_TOTAL_DREAMSFAILED.ToString());
        PlayerPrefsPlus.Instance.SetInt(EKeys.KEY_TOTAL_DREAMSFAILED.ToString(), value + 1);

        if (PlayerPrefsPlus.Instance.GetBool(EKeys.KEY_MUSIC.ToString()))
        {
            SoundManager.Instance.StopBackgroundMusic();
        }

        if (PlayerPrefsPlus.Instance.GetBool(EKeys.KEY_SFX.ToString()))
        {
            SoundManager.Instance.PlaySfxOneShot(EGameSfx.SOUND_SFX_GAMELOSE, 1f);
        }

        // Must come before the Invoke below; CancelInvoke runs at that moment, so the lose screen
        // scheduled afterwards still fires.
        StopSpawnObjects();

        levelBase.isPlaying = false;

        cameraManagerRef.CameraMode = ECamMode.CAMERA_MODE_LOOKAROUND;
        EventHandler.ExecuteEvent(playerRef, "OnAllowGameplayInput", false);
        screenHandlerRef.ShowNoHud();
        Invoke("ShowLoseScreen", 4f);
    }

    /// <summary>
    /// Mutes every AudioSource under the player so they stay silent while the result canvas shows;
    /// ShowLoseScreen does the same before the lose canvas.
    /// </summary>
    void ShowWinScreen()
    {
        AudioSource[] asArray;
        asArray = playerRef.GetComponentsInChildren<AudioSource>();
        for (int i = 0; i < asArray.Length; i++)
        {
            asArray[i].mute = true;
        }

        screenHandlerRef.Show(EResult.CANVAS_WIN);
    }

    void ShowLoseScreen()
    {
        AudioSource[] asArray;
        asArray = playerRef.GetComponentsInChildren<AudioSource>();
        for (int i = 0; i < asArray.Length; i++)
        {
            asArray[i].mute = true;
        }

        screenHandlerRef.Show(EResult.CANVAS_LOSE);
    }

    /// <summary>
    /// Fires only on exact streak values 3, 5 and 10; a streak of 4 or 11 adds nothing. The
    /// all-achievements check then runs on every win.
    /// </summary>
    void CheckForAchievement(int _count)
    {
        if(_count == 3)
        {
            GameManager.Instance.AchievementsManagerRef.AddProgressToAchievement(EAchievementId.ACHIEVEMENT_WIN3_INAROW, 1f);
        }
        else if(_count == 5)
        {
            GameManager.Instance.AchievementsManagerRef.AddProgressToAchievement(EAchievementId.ACHIEVEMENT_WIN5_INAROW, 1f);
        }
        else if(_count == 10)
        {
            GameManager.Instance.AchievementsManagerRef.AddProgressToAchievement(EAchievementId.ACHIEVEMENT_WIN10_INAROW, 1f);
        }

        if (GameManager.Instance.AchievementsManagerRef.GetAllAchievementsCompleted())
        {
            GameManager.Instance.AchievementsManagerRef.AddProgressToAchievement(EAchievementId.ACHIEVEMENT_COMPLETEDALL, 1f);
        }
    }

    #endregion

    #region UI Button Handlers

    /// <summary>
    /// Disables the walk stick and the aim and fire zones before showing the pause screen;
    /// PauseResumeClicked re-enables the same three controls after leaving it.
    /// </summary>
    public void PauseClicked()
    {
		if (PlayerPrefsPlus.Instance.GetBool (EKeys.KEY_SFX.ToString()))
		{
			SoundManager.Instance.PlaySfxSound(EGameSfx.SOUND_SFX_CLICK,1f);
		}

		touchControllerRef.GetStick (GameConstants.STICK_WALK).Disable ();
		touchControllerRef.GetZone (GameConstants.ZONE_AIM).Disable ();
		touchControllerRef.GetZone (GameConstants.ZONE_FIRE).Disable ();
        screenHandlerRef.ShowPause();
    }

    public void PauseResumeClicked()
    {
		if (PlayerPrefsPlus.Instance.GetBool (EKeys.KEY_SFX.ToString()))
		{
			SoundManager.Instance.PlaySfxSound(EGameSfx.SOUND_SFX_CLICK,1f);
		}

        screenHandlerRef.ExitPause();

		touchControllerRef.GetStick (GameConstants.STICK_WALK).Enable ();
		touchControllerRef.GetZone (GameConstants.ZONE_AIM).Enable ();
		touchControllerRef.GetZone (GameConstants.ZONE_FIRE).Enable ();
    }

    /// <summary>
    /// Resumes through GameManager before fading to the main menu scene, which is loaded by its
    /// EScenes value cast to an int.
    /// </summary>
    public void PauseMenuClicked()
    {
		if (PlayerPrefsPlus.Instance.GetBool (EKeys.KEY_SFX.ToString()))
		{
			SoundManager.Instance.PlaySfxSound(EGameSfx.SOUND_SFX_CLICK,1f);
		}

        GameManager.Instance.ResumeGame();
        Fader.Instance.FadeAndLoad((int)EScenes.SCENE_MAINMENU, true);
    }

    /// <summary>
    /// GameManager flips the setting first, then the switch image is refreshed from it; SfxToggle
    /// follows the same order.
    /// </summary>
    public void MusicToggle()
    {
        GameManager.Instance.HandleMusic();
        switchMusicRef.SetState(ESprite.SOUND_MUSIC);
    }

    public void SfxToggle()
    {
        GameManager.Instance.HandleSfx();
        switchSfxRef.SetState(ESprite.SOUND_SFX);
    }

    /// <summary>
    /// Run by the Invoke scheduled in SpawnAllObjects, unless CancelInvoke removes it first.
    /// </summary>
    void ShowDialogue()
    {
        dialogueCanvas.SetActive(true);
    }

    #endregion

    /// <summary>
    /// Cancels any pending spawns, pickups or result screens, and clears isPlaying on the level
    /// data when leaving mid-level so it is not left marked as playing.
    /// </summary>
    void OnDestroy()
    {
        CancelInvoke();
        StopAllCoroutines();

        if(levelBase.isPlaying)
        {
            levelBase.isPlaying = false;
        }
    }
}
