/*
 * Holds the player's health and drives its slider, along with a red screen flash on damage. When
 * health reaches zero it fails the tutorial. Starting health is 100 plus about 17.72 per saved
 * player level. Reaching zero raises "OnDeathDetails" on the player's GameObject, and the handler
 * here sets isDead.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using	Opsive.ThirdPersonController;
using TPCUGamePlayerPrefs;

public class PlayerTutHealth : MonoBehaviour {

	[SerializeField]
	private float	health;
	private float	MaxHealth;
	public Slider	healthSlider;
	public Image	damageImage;
	private TutorialController tutorialControllerRef;

	bool damaged;
    [HideInInspector]
    public bool isDead;

    public float flashSpeed = 5f;
    public Color flashColour = new Color(1f, 0f, 0f, 0.1f);

	void Start ()
	{
		EventHandler.RegisterEvent<Vector3, Vector3>(gameObject, "OnDeathDetails", OnDeath);
		tutorialControllerRef = GameObject.FindGameObjectWithTag ("GameController").GetComponent<TutorialController> ();
		if (tutorialControllerRef == null) {
			Debug.Log ("Tutorial Controller is NULL");
		}
		if (healthSlider == null) {
			Debug.LogError ("Slider is NULL");
		} else {
            int playerLevel = PlayerPrefsPlus.Instance.GetInt(EKeys.KEY_PLAYER_LEVEL.ToString());
            Health = 100 + Mathf.Sqrt(Mathf.PI * 100f) * playerLevel;
            MaxHealth = Health;
			healthSlider.maxValue = MaxHealth;
			healthSlider.DOValue (healthSlider.maxValue, GameConstants.animDuration);
		}
		if (damageImage == null) {
			Debug.LogError ("DamageImage is NULL");
		}
	}

	public float Health
	{
		get
		{
			return this.health;
		}
		set
		{
            this.health = value;
			if (this.health < 0.0F)
			{
				this.health = 0.0F;
			}
		}
	}

	public void GotHealthPortion (float _percentFill)
	{
		// The heal is sqrt(MaxHealth × π) × π, so MaxHealth 100 heals about 55.68. The clamp keeps
		// health from passing MaxHealth.
		float healVal = Mathf.Sqrt(MaxHealth * Mathf.PI) * Mathf.PI;
		float newHealthRef = Mathf.Clamp(Health + healVal, 0f, MaxHealth);
		Health = newHealthRef;
		healthSlider.DOValue( newHealthRef, GameConstants.animDuration);
	}

    void Update()
    {
        if (damaged)
        {
            damageImage.color = flashColour;
        }
        else
        {
            damageImage.color = Color.Lerp(damageImage.color, Color.clear, flashSpeed * Time.deltaTime);
        }
        // damaged is cleared every frame. A hit therefore shows the full flash colour for one
        // frame, then the colour fades toward clear by flashSpeed × deltaTime each frame, about 8%
        // per frame at 60 fps with the default 5.
        damaged = false;
    }

    public void TakeDamage(int _damage)
    {
        damaged = true;
        Health -= _damage;
        healthSlider.DOValue(Health, GameConstants.animDuration);
        if (Health <= 0.0F)
        {
            // OnDeath receives this event and sets isDead, which the enemy observer checks before
            // dealing more damage.
            EventHandler.ExecuteEvent<Vector3, Vector3>(gameObject, "OnDeathDetails", Vector3.zero, Vector3.zero);
            tutorialControllerRef.TutorialFailed ();
        }
    }   

	private void OnDeath (Vector3 _force, Vector3 _position)
	{
		isDead = true;
	}

    void OnDestroy()
    {
        EventHandler.UnregisterEvent<Vector3, Vector3>(gameObject, "OnDeathDetails", OnDeath);
    }
}
