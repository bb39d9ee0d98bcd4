/*
 * Tracks an enemy's health, receiving hits through the third-person controller's "Damage" event,
 * which is registered in Awake and removed in OnDestroy. Starting health scales with the saved
 * player level and is twenty times larger for bosses, and a world-space slider shows it for five
 * seconds after each hit. A hit that leaves health above zero puts the enemy into its damage
 * state; reaching zero counts the kill, grants experience, may end the game as a win, advances
 * achievements and runs Death. Death disables colliders and plays effects, and after five seconds
 * it sinks the body for six seconds before destroying it.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// Handles Enemy Health
/// </summary>
public class EnemyHealth : MonoBehaviour 
{
  /// <summary>
  /// Serialized, but Awake overwrites it whenever healthSlider is assigned; the Health setter keeps
  /// it at zero or above.
  /// </summary>
  [SerializeField] private float health;
  /// <summary>
  /// Full health from the last calculation, used for the slider's maximum and the bar's colour
  /// ratio.
  /// </summary>
  private float MaxHealth;
  [SerializeField] private Slider healthSlider;
  [SerializeField] private Image healthFill;
  [SerializeField] private EnemyController enemyControllerRef;
  private GameController gameControllerRef;
  private PlayerExperience playerExperienceRef;
  
  private Camera faceCamera;

  [SerializeField] private ParticleSystem hitParticles;                
  [SerializeField] private ParticleSystem deathParticles;

  /// <summary>
  /// Colliders on this object and its children, gathered once in Awake and switched off together at
  /// death.
  /// </summary>
  private Collider[] ColliderRef;
  
  void Awake()
  {
    // Hooks Damage to the event system under the name "Damage"; OnDestroy removes it with the same
    // signature.
    Opsive.ThirdPersonController.EventHandler.RegisterEvent<float, Vector3, Vector3>(gameObject, "Damage", Damage);
    
    gameControllerRef = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();
    
    if (gameControllerRef == null)
    {
      Debug.LogError("Game Controller is NULL");
    }
    
    playerExperienceRef = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerExperience>();
    if (playerExperienceRef == null)
    {
      Debug.LogError("Player Experience is NULL");
    }

    faceCamera = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>();
    if (faceCamera == null)
    {
      Debug.LogError("Camera not Found");
    }

    if (healthSlider == null)
    {
      Debug.LogError("Health Slider is NULL");
    }
    else
    {
      // Health scales with the player level saved through PlayerPrefsPlus, not with the level base
      // that EnemyAttack uses.
      int level = PlayerPrefsPlus.Instance.GetInt(EKeys.KEY_PLAYER_LEVEL.ToString());

      // 100% incremental ratio
      if (gameObject.tag.Equals("EnemyBoss"))
      {
        // sqrt(100π) is about 17.72; at level 2 a minion gets 50 + 35.45 = 85.45, and a boss gets
        // twenty times that, 1708.98.
        Health = (50 + (Mathf.Sqrt (100 * Mathf.PI) * level)) * 20;
        Debug.Log("BossHealth: " + Health);
      }
      else
      {
        Health = 50 + (Mathf.Sqrt (100 * Mathf.PI) * level); // 100% incremental ratio
        Debug.Log("MinionHealth: " + Health);
      }
      
      MaxHealth = Health;
      healthSlider.maxValue = MaxHealth;
      healthSlider.value = healthSlider.maxValue;
      // The bar starts hidden and appears only after a hit.
      healthSlider.gameObject.SetActive(false);
    }

    if (healthFill == null)
    {
      Debug.LogError("Health Color is NULL");
    }
    else
    {
      healthFill.color = Color.green;
    }

    if (enemyControllerRef == null)
    {
      Debug.LogError("Enemy Controller is NULL");
    }

    if (hitParticles == null)
    {
      Debug.LogError("Hit Particles is NULL");
    }
    
    if (deathParticles == null)
    {
      Debug.LogError("Death Particles is NULL");
    }

    ColliderRef = GetComponentsInChildren<Collider>();
    if (ColliderRef == null)
    {
      Debug.LogError("Collider is NULL");
    }
  }

  void Update()
  {
    // Turns the bar toward the camera only while it is shown.
    if (healthSlider.IsActive())
    {
      healthSlider.transform.LookAt(faceCamera.transform.position);
    }
  }

  /// <summary>
  /// Sets the actual boss health bar.
  /// </summary>
  public void SetBossHealth()
  {
    // Replaces the tag-based value with a separate formula: level 2 gives 100 + 17.72 × 2 × 2.25 ≈
    // 179.76. The slider is refilled but not shown or recoloured.
    int level = PlayerPrefsPlus.Instance.GetInt (EKeys.KEY_PLAYER_LEVEL.ToString ());
    Health = 100 + (Mathf.Sqrt (100 * Mathf.PI) * level * 2.25f);
    MaxHealth = Health;
    healthSlider.maxValue = MaxHealth;
    healthSlider.value = healthSlider.maxValue;
  }

  /// <summary>
  /// Gets or sets the health.
  /// </summary>
  public float Health
  {
    get
    { 
      return health;
    }
    set
    { 
      health = value; 
      
      // Negative results clamp to zero, so the Health <= 0 test in Damage only ever sees zero.
      if (health < 0)
      { 
        health = 0; 
      }
    }
  }

  /// <summary>
  /// Damage the Enemy
  /// </summary>
  public virtual void Damage(float _damageAmount, Vector3 _point, Vector3 _force)
  {
    // A dying enemy ignores further hits, so each kill is counted once.
    if (enemyControllerRef.EnemyState == EEnemyState.ENEMY_STATE_DIE)
    {
      return;
    }
    
    Health -= _damageAmount;

    // Cancels any earlier hide, so only the one queued by the coming ShowHealthBar remains.
    CancelInvoke("HideHealthBar");
    Invoke("ShowHealthBar", 0);

    // Hit Particles
    hitParticles.transform.position = _point;
    hitParticles.Play();

    // A surviving enemy staggers; EnemyMovement sends it walking again after stopTime.
    if (Health > 0)
      enemyControllerRef.EnemyState = EEnemyState.ENEMY_STATE_DAMAGE;

    // From here the enemy is dead: counters and saved totals change before Death switches the
    // state to dying, and the early return above depends on that state.
    if (Health <= 0)
    {
      // Kill Count
      gameControllerRef.totalKillCount++;
      
      // Update Battle Royale Enemy Count
      GameManager.Instance.survivalEnemyCounter--;
      // Clamps the shared counter at zero.
      if (GameManager.Instance.survivalEnemyCounter < 0)
      {
        GameManager.Instance.survivalEnemyCounter = 0;
      }

      // Save Total Kills
      int totalKills = PlayerPrefsPlus.Instance.GetInt(EKeys.KEY_TOTAL_KILLS.ToString());
      // Reads and rewrites the saved lifetime kill total, adding one per kill.
      PlayerPrefsPlus.Instance.SetInt(EKeys.KEY_TOTAL_KILLS.ToString(), (totalKills + 1));

      // Player Experience
      playerExperienceRef.ExperienceCurrent += GameConstants.experience;

      // Event Death
      Death();


      // ACHIEVEMENT: Kill 5, 10, 25, 50, 100
      if (transform.root.tag.Equals("EnemyZom") || 
        transform.root.tag.Equals("EnemySlime") || 
        transform.root.tag.Equals("EnemyBat") || 
        transform.root.tag.Equals("EnemySpider"))
      {
        // Asked only after totalKillCount and survivalEnemyCounter have been updated for this
        // kill.
        if (gameControllerRef.IsGameWin())
        {
          gameControllerRef.GameOverWin();
        }

        if (transform.root.tag.Equals("EnemySlime"))
        {
          // Every tier of the slime kill achievements gets one point for this kill.
          GameManager.Instance.AchievementsManagerRef.AddProgressToAchievement (EAchievementId.ACHIEVEMENT_KILL5_SLIME, 1f);
          GameManager.Instance.AchievementsManagerRef.AddProgressToAchievement (EAchievementId.ACHIEVEMENT_KILL10_SLIME, 1f);
          GameManager.Instance.AchievementsManagerRef.AddProgressToAchievement (EAchievementId.ACHIEVEMENT_KILL25_SLIME, 1f);
          GameManager.Instance.AchievementsManagerRef.AddProgressToAchievement (EAchievementId.ACHIEVEMENT_KILL50_SLIME, 1f);
          GameManager.Instance.AchievementsManagerRef.AddProgressToAchievement (EAchievementId.ACHIEVEMENT_KILL100_SLIME, 1f);
        }
        else if (transform.root.tag.Equals("EnemySpider"))
        {
          GameManager.Instance.AchievementsManagerRef.AddProgressToAchievement (EAchievementId.ACHIEVEMENT_KILL5_SPIDER, 1f);
          GameManager.Instance.AchievementsManagerRef.AddProgressToAchievement (EAchievementId.ACHIEVEMENT_KILL10_SPIDER, 1f);
          GameManager.Instance.AchievementsManagerRef.AddProgressToAchievement (EAchievementId.ACHIEVEMENT_KILL25_SPIDER, 1f);
          GameManager.Instance.AchievementsManagerRef.AddProgressToAchievement (EAchievementId.ACHIEVEMENT_KILL50_SPIDER, 1f);
          GameManager.Instance.AchievementsManagerRef.AddProgressToAchievement (EAchievementId.ACHIEVEMENT_KILL100_SPIDER, 1f);
        }
        else if (transform.root.tag.Equals("EnemyBat"))
        {
          GameManager.Instance.AchievementsManagerRef.AddProgressToAchievement (EAchievementId.ACHIEVEMENT_KILL5_BAT, 1f);
          GameManager.Instance.AchievementsManagerRef.AddProgressToAchievement (EAchievementId.ACHIEVEMENT_KILL10_BAT, 1f);
          GameManager.Instance.AchievementsManagerRef.AddProgressToAchievement (EAchievementId.ACHIEVEMENT_KILL25_BAT, 1f);
          GameManager.Instance.AchievementsManagerRef.AddProgressToAchievement (EAchievementId.ACHIEVEMENT_KILL50_BAT, 1f);
          GameManager.Instance.AchievementsManagerRef.AddProgressToAchievement (EAchievementId.ACHIEVEMENT_KILL100_BAT, 1f);
        }
      }

      // ACHIEVEMENT: Boss Kill 1
      if (transform.root.tag.Equals("EnemyBoss"))
      {
        // Bosses run the same win check as the four minion tags.
        if (gameControllerRef.IsGameWin())
        {
          gameControllerRef.GameOverWin();
        }

        GameManager.Instance.AchievementsManagerRef.AddProgressToAchievement (EAchievementId.ACHIEVEMENT_FIRST_BOSSKILL, 1f);
      }

      // ACHIEVEMENT: Kill 1, 25, 50, 100, 250
      GameManager.Instance.AchievementsManagerRef.AddProgressToAchievement (EAchievementId.ACHIEVEMENT_FIRSTKILL, 1f);
      GameManager.Instance.AchievementsManagerRef.AddProgressToAchievement (EAchievementId.ACHIEVEMENT_KILL25, 1f);
      GameManager.Instance.AchievementsManagerRef.AddProgressToAchievement (EAchievementId.ACHIEVEMENT_KILL50, 1f);
      GameManager.Instance.AchievementsManagerRef.AddProgressToAchievement (EAchievementId.ACHIEVEMENT_KILL100, 1f);
      GameManager.Instance.AchievementsManagerRef.AddProgressToAchievement (EAchievementId.ACHIEVEMENT_KILL250, 1f);

      // These lifetime tiers also get one point for a kill of any enemy type.
      GameManager.Instance.AchievementsManagerRef.AddProgressToAchievement (EAchievementId.ACHIEVEMENT_KILL500, 1f);
      GameManager.Instance.AchievementsManagerRef.AddProgressToAchievement (EAchievementId.ACHIEVEMENT_KILL1000, 1f);
      GameManager.Instance.AchievementsManagerRef.AddProgressToAchievement (EAchievementId.ACHIEVEMENT_KILL2500, 1f);
      GameManager.Instance.AchievementsManagerRef.AddProgressToAchievement (EAchievementId.ACHIEVEMENT_KILL5000, 1f);
    }
   }

  /// <summary>
  /// Enemy Death
  /// </summary>
  void Death()
  {
    // Set Death State
    enemyControllerRef.EnemyState = EEnemyState.ENEMY_STATE_DIE;

    // Play SFX
    if (PlayerPrefsPlus.Instance.GetBool(EKeys.KEY_SFX.ToString()))
    {
      // Only these four tags play a death sound; a boss plays none.
      if (transform.root.tag.Equals("EnemyZom"))
      {
        // Adds a random offset to the first clip; it relies on ENEMYDIE1 to 4 being consecutive
        // enum values.
        EGameSfx sfx = EGameSfx.SOUND_SFX_ENEMYDIE1 + Random.Range(0, 4);
        SoundManager.Instance.PlaySfxOneShot(sfx, 1);
      }
      else if (transform.root.tag.Equals("EnemySlime"))
      {
        // Random.Range with ints excludes the maximum, so slimes pick from two clips.
        EGameSfx sfx = EGameSfx.SOUND_SFX_SLIMEDIE1 + Random.Range(0, 2);
        SoundManager.Instance.PlaySfxOneShot(sfx, 1);
      }
      else if (transform.root.tag.Equals("EnemyBat"))
      {
        // Range(0, 1) is always 0, so bats and spiders always use their first clip.
        EGameSfx sfx = EGameSfx.SOUND_SFX_BATDIE1 + Random.Range(0, 1);
        SoundManager.Instance.PlaySfxOneShot(sfx, 1);
      }
      else if (transform.root.tag.Equals("EnemySpider"))
      {
        EGameSfx sfx = EGameSfx.SOUND_SFX_SPIDERDIE1 + Random.Range(0, 1);
        SoundManager.Instance.PlaySfxOneShot(sfx, 1);
      }
    }

    if (transform.root.tag.Equals("EnemyBat"))
    {
      // Lowers the bat's body to world height 0.2 over three seconds.
      Transform batBody = gameObject.transform.FindChild("BatBody");
      batBody.DOMoveY(0.2f, 3);
    }

    // Turn off all attached colliders
    SetAllColliders(false);

    // Start sinking after 5 seconds
    Invoke("StartSinking", 5);

    // Death Particles
    deathParticles.transform.position = transform.position;
    deathParticles.Play();

    // Calls OnDisable on the ZombieHUDLocator directly, as a plain method, without disabling that
    // component.
    gameObject.GetComponent<ZombieHUDLocator>().OnDisable();
  }

  /// <summary>
  /// Shows the health bar.
  /// </summary>
  void ShowHealthBar()
  {
    // The slider animates from its current value to the new health over animDuration.
    healthSlider.gameObject.SetActive(true);
    healthSlider.DOValue(Health, GameConstants.animDuration);
    // Colour goes from red at zero to green at full, by the health's share of MaxHealth.
    healthFill.color = Color.Lerp(Color.red, Color.green, (Health / MaxHealth));

    // The bar closes five seconds after the latest hit, because each hit cancels the previous
    // timer.
    Invoke("HideHealthBar", 5); // Close after 5 seconds
  }

  /// <summary>
  /// Hides the health bar.
  /// </summary>
  void HideHealthBar()
  {
    healthSlider.gameObject.SetActive(false);
  }
   
  /// <summary>
  /// Every child collider was set enabled to _val
  /// </summary>
  void SetAllColliders(bool _val)
  {
    // Disabled colliders no longer take hits or trigger contacts, so the body stops reacting once
    // it is dying.
    for (int i = 0; i < ColliderRef.Length; i++)
    {
      ColliderRef[i].enabled = _val;
    }
  }

  /// <summary>
  /// Enemy dies onces goes below this level.
  /// </summary>
  void StartSinking()
  { 
    // Sink till Y: - 0.55
    transform.DOMoveY(-0.55f, 6).OnComplete(() => {
      // Runs when the six-second sink to Y -0.55 completes, about eleven seconds after Death.
      Destroy(this.gameObject);
    });
  }

  #region GameEventListener METHODS
  void OnDestroy()
  {
    // Must match the registration in Awake so the handler is removed along with this object.
    Opsive.ThirdPersonController.EventHandler.UnregisterEvent<float, Vector3, Vector3>(gameObject, "Damage", Damage);
  }

  void DestroySelf()
  {
    // Destroys the object at once, without the sinking tween.
    Destroy(gameObject);
  }
  #endregion
}
