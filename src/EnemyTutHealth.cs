/*
 * Tracks an enemy's health, receives hits through a "Damage" event registered on its own
 * GameObject, and shows a health bar that turns to face the main camera. Starting health grows
 * with the saved player level, and SetBossHealth raises it further. Each hit plays hit particles
 * and shows the bar for five seconds. At zero health the enemy reports tutorial success, switches
 * its controller to the die state and plays a death sound if sound effects are on. It then
 * disables its child colliders and, after five seconds, sinks and destroys itself.
 */
using UnityEngine;
using UnityEngine.UI;
using TPCUGamePlayerPrefs;
using	Opsive.ThirdPersonController;
using DG.Tweening;

public class EnemyTutHealth : MonoBehaviour
{
	[SerializeField]
	private float	health;
	private float	MaxHealth;
    [SerializeField]
    private Slider healthSlider;
    [SerializeField]
    private Image healthFill;
	[SerializeField]
	private EnemyTutController enemyControllerRef;
	private TutorialController tutorialControllerRef;
	private Camera faceCamera;

    [SerializeField]
    private ParticleSystem hitParticles;
    [SerializeField]
    private ParticleSystem deathParticles;

	private Collider[] ColliderRef;

	void Awake()
	{
		// Registering in Awake lets damage arrive before Start runs; OnDestroy removes this same
		// handler.
		EventHandler.RegisterEvent<float, Vector3, Vector3> (gameObject, "Damage", Damage);
        tutorialControllerRef = GameObject.FindGameObjectWithTag ("GameController").GetComponent<TutorialController> ();
        if (tutorialControllerRef == null)
        {
            Debug.LogError("Tut Controller is NULL");
        }
        faceCamera = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>();
		if (faceCamera == null) {
			Debug.LogError ("Camera not Found");
		}
        if (healthSlider == null)
        {
            Debug.LogError("Health Slider is NULL");
        }
        else
        {
            int playerLevel = PlayerPrefsPlus.Instance.GetInt(EKeys.KEY_PLAYER_LEVEL.ToString());
            // Health is set only when the slider is assigned. sqrt(100π) is about 17.72, so player
            // level 2 gives 50 + 35.45 ≈ 85.45.
            Health = 50 + Mathf.Sqrt(Mathf.PI * 100f) * playerLevel;
            MaxHealth = Health;
            healthSlider.maxValue = MaxHealth;
            healthSlider.value = healthSlider.maxValue;
            // The bar stays hidden until the first hit shows it.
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
		ColliderRef = GetComponentsInChildren<Collider> ();
		if (ColliderRef == null) {
			Debug.LogError ("Collider is NULL");
		}
	}

    void Update ()
	{
		//always look at the camera
		if (healthSlider.IsActive ()) {
			healthSlider.transform.LookAt (faceCamera.transform.position);
		}
	}

    public void SetBossHealth()
    {
        int playerLevel = PlayerPrefsPlus.Instance.GetInt(EKeys.KEY_PLAYER_LEVEL.ToString());
        // Bosses scale harder: level 2 gives 100 + 17.72 × 2 × 2.25 ≈ 179.76. The slider is
        // refilled but its visibility is left as it was.
        Health =  100 + Mathf.Sqrt(Mathf.PI * 100f) * playerLevel * 2.25f;
        MaxHealth = Health;
        healthSlider.maxValue = MaxHealth;
        healthSlider.value = healthSlider.maxValue;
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
			// Because of this clamp, the Health <= 0 checks elsewhere trigger at exactly zero.
			if (this.health < 0.0F)
			{
				this.health = 0.0F;
			}
		}
	}

	public virtual void Damage(float _damageAmount, Vector3 _point, Vector3 _force)
	{
        //If the game state indicates that the enemy isn't damagable then exit out of early.
		if (enemyControllerRef.EnemyState == EEnemyState.ENEMY_STATE_DIE) { 
            return;
        }
        // Later hits are ignored while the controller stays in the die state, which keeps Death
        // from running a second time.
        Health -= _damageAmount;
        // Cancelling the pending hide before ShowHealthBar schedules a new one restarts the
        // five-second window, so after hits at 0 s and 4 s the bar hides at 9 s.
        CancelInvoke("HideHealthBar");
        Invoke("ShowHealthBar", 0f);
        //Play an effect at the position
        hitParticles.transform.position = _point;
        hitParticles.Play();
        if (Health <= 0)
        {
            Death();
        }
    }

    private void Death()
    {
		// Success is reported before the state changes and before any sound or effects play.
		tutorialControllerRef.TutorialSuccess ();
        //update the enemy state
        enemyControllerRef.EnemyState = EEnemyState.ENEMY_STATE_DIE;
        // trigger sound
        if (PlayerPrefsPlus.Instance.GetBool(EKeys.KEY_SFX.ToString()))
        {
            //Play the death sound for this kind of enemy.
            if (transform.root.tag.Equals("EnemyZom"))
            {
                EGameSfx sfxRef = EGameSfx.SOUND_SFX_ENEMYDIE1;
                // Random.Range on ints excludes the maximum, so this adds 0–3. The three values
                // after ENEMYDIE1 must be the other zombie death sounds.
                sfxRef = sfxRef + UnityEngine.Random.Range(0, 4);
                SoundManager.Instance.PlaySfxOneShot(sfxRef,1f);
            }
             else if (transform.root.tag.Equals("EnemySlime"))
            {
                EGameSfx sfxRef = EGameSfx.SOUND_SFX_SLIMEDIE1;
                // Slimes add 0 or 1, choosing between two death sounds.
                sfxRef = sfxRef + UnityEngine.Random.Range(0, 2);
                SoundManager.Instance.PlaySfxOneShot(sfxRef, 1f);
            }
            else if (transform.root.tag.Equals("EnemyBat"))
            {
                EGameSfx sfxRef = EGameSfx.SOUND_SFX_BATDIE1;
                // Random.Range(0, 1) on ints can only return 0, so bats and spiders always play
                // their first death sound.
                sfxRef = sfxRef + UnityEngine.Random.Range(0, 1);
                SoundManager.Instance.PlaySfxOneShot(sfxRef, 1f);
            }
            else if (transform.root.tag.Equals("EnemySpider"))
            {
                EGameSfx sfxRef = EGameSfx.SOUND_SFX_SPIDERDIE1;
                sfxRef = sfxRef + UnityEngine.Random.Range(0, 1);
                SoundManager.Instance.PlaySfxOneShot(sfxRef, 1f);
            }
        }
        if (transform.root.tag.Equals("EnemyBat"))
        {
            Transform batBody = gameObject.transform.FindChild("BatBody");
            // DOMoveY targets an absolute world height, so the bat body drops to Y 0.2 over three
            // seconds wherever it was flying.
            batBody.DOMoveY( 0.2f, 3f);
        }


		// Turning the colliders off means the dead body no longer blocks or takes hits during the
		// five seconds before it sinks.
		SetAllColliders(false);
		Invoke("StartSinking", 5.0f);
        deathParticles.transform.position = transform.position;
        deathParticles.Play();
    }

	private void ShowHealthBar()
	{
		healthSlider.gameObject.SetActive (true);
		healthSlider.DOValue (Health, GameConstants.animDuration);
		// Colour goes from red at zero to green at full, by health over MaxHealth.
		healthFill.color = Color.Lerp (Color.red, Color.green, Health/MaxHealth);
		// Each show schedules its own hide five seconds later, and Damage cancels that hide before
		// the next show.
		Invoke("HideHealthBar", 5f);
	}

	private void HideHealthBar()
	{
		healthSlider.gameObject.SetActive (false);
	}

	private void SetAllColliders(bool _val)
	{
		for (int i = 0; i < ColliderRef.Length; i++) {
			ColliderRef [i].enabled = _val;
		}
	}
		
	private void StartSinking()
	{
		// Sinks to world Y −0.55 over six seconds. The object is destroyed only when the tween
		// completes, about eleven seconds after death.
		transform.DOMoveY (-0.55f, 6f).OnComplete (() => {
			//Destroy after completion
			Destroy(gameObject);
		});
	}

	void OnDestroy()
	{
		EventHandler.UnregisterEvent<float, Vector3, Vector3>(gameObject, "Damage", Damage);
	}

    private void DestroySelf()
    {
        Destroy(gameObject);
    }

}
