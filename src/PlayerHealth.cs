/*
 * Manages player health. Start sets the maximum from the saved level, TakeDamage lowers health and
 * flags a hit for Update's red overlay flash, and GotHealthPortion heals toward the maximum. At
 * zero health it raises the OnDeathDetails event, which this component also listens to in order to
 * set isDead, and it tells the game controller the game is lost.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Opsive.ThirdPersonController;

public class PlayerHealth : MonoBehaviour
{

    [HideInInspector]
    public bool isDead;

    public float flashSpeed = 5f;
    public Color flashColour = new Color(1f, 0f, 0f, 0.1f);

    [SerializeField]
    private float health;
    private float MaxHealth;

    public Slider healthSlider;
    public Image damageImage;
    private GameController gameControllerRef;

    private bool damaged;

    void Start()
    {
        // Paired with the UnregisterEvent call in OnDestroy, which passes a matching delegate.
        EventHandler.RegisterEvent(gameObject, "OnDeathDetails", new System.Action<Vector3, Vector3>(OnDeath));

        // No controller is looked up in the tutorial; damage there skips the controller.
        if (GameManager.Instance.CurrentLevelId != (int)EScenes.SCENE_TUTORIAL)
            gameControllerRef = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();

        if (gameControllerRef == null)
            Debug.Log("Game Controller is NULL");

        if (healthSlider == null)
        {
            Debug.LogError("Slider is NULL");
        }
        else
        {

            int level = PlayerPrefsPlus.Instance.GetInt(EKeys.KEY_PLAYER_LEVEL.ToString());
            // Max health grows by sqrt(100π), about 17.72, per level: level 0 gives 100 and level
            // 3 gives about 153.17.
            Health = 100 + Mathf.Sqrt(Mathf.PI * 100f) * level;
            MaxHealth = Health;
            healthSlider.maxValue = MaxHealth;
            healthSlider.DOValue(healthSlider.maxValue, GameConstants.animDuration);
        }

        if (damageImage == null)
        {
            Debug.LogError("DamageImage is NULL");
        }

    }

    public float Health
    {
        set
        {
            health = value;
            // Overkill damage leaves exactly 0, never a negative value.
            if (health < 0)
                health = 0;
        }

        get
        {
            return health;
        }
    }


    public void GotHealthPortion(float _percentFill)
    {
        // The heal is π·sqrt(MaxHealth·π), about 55.68 when MaxHealth is 100, and the result is
        // clamped so it never exceeds MaxHealth.
        float value = Mathf.Sqrt(MaxHealth * Mathf.PI) * Mathf.PI;
        float tempHealth = Mathf.Clamp(Health + value, 0, MaxHealth);
        Health = tempHealth;

        healthSlider.DOValue(tempHealth, GameConstants.animDuration);
    }


    void Update()
    {
        // A hit shows the full flash colour for one frame; after that the overlay fades toward
        // clear at a rate set by flashSpeed.
        if (damaged)
        {
            damageImage.color = flashColour;
        }
        else
        {
            damageImage.color = Color.Lerp(damageImage.color, Color.clear, flashSpeed * Time.deltaTime);
        }
        // Cleared every frame, so each hit flashes only until the next Update.
        damaged = false;
    }

    public void TakeDamage(int _damage)
    {
        // Any hit, even one of zero damage, clears the level's no-damage flag.
        if (gameControllerRef != null)
            gameControllerRef.bCompletedLevelwithoutTakingDamage = false;
        damaged = true;

        Health -= _damage;
       
        healthSlider.DOValue(Health, GameConstants.animDuration);

        // Because the setter clamps at 0, this fires as soon as damage reaches or exceeds the
        // remaining health.
        if (Health <= 0)
        {
            EventHandler.ExecuteEvent(gameObject, "OnDeathDetails", Vector3.zero, Vector3.zero);
            if (gameControllerRef != null)
                gameControllerRef.GameOverLose();
        }
    }

    private void OnDestroy()
    {
        EventHandler.UnregisterEvent(gameObject, "OnDeathDetails", new System.Action<Vector3, Vector3>(OnDeath));
    }

    // The Character has died.
    private void OnDeath(Vector3 force, Vector3 position)
    {
        isDead = true;
    }

    
}
