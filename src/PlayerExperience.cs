/*
 * Tracks player experience and level and shows progress on a slider, saving the current
 * experience, the level-up threshold and the level in PlayerPrefsPlus. When a new value passes the
 * threshold, the setter empties the bar, raises the threshold and calls PlayerLevelUp. After 0.25
 * seconds, SetSlider feeds the overflow back through the same setter, which can chain further
 * level-ups.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class PlayerExperience : MonoBehaviour
{
    private float _experience;
    private float _requiredExperienceForLevelUp;
    /// <summary>
    /// Overflow above the threshold from the latest level-up, held until SetSlider applies it.
    /// </summary>
    private float _expToAdd;

    public Slider experienceSlider;
    public Text textLevel;

    [SerializeField]
    public ParticlePlayer particlePlayerRef;
    private GameController gameControllerRef;

    // Use this for initialization
    void Start()
    {
        if (particlePlayerRef == null)
        {
            Debug.Log("ParticlePlayer is NULL");
        }

        gameControllerRef = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();
        if (gameControllerRef == null)
        {
            Debug.Log("GameController is NULL");
        }
        if (textLevel == null)
        {
            Debug.Log("Text is NULL");
        } else
        {
            textLevel.text = I2.Loc.ScriptLocalization.Get("levelinfo") + " " + PlayerPrefsPlus.Instance.GetInt(EKeys.KEY_PLAYER_LEVEL.ToString());
        }
            
        // The threshold must be loaded first, because the ExperienceCurrent setter compares
        // against it and the slider's maximum comes from it.
        ExperienceRequiredForLevelUp = PlayerPrefsPlus.Instance.GetFloat(EKeys.KEY_PLAYER_EXPERIENCE_REQUIRED.ToString());
        ExperienceCurrent = PlayerPrefsPlus.Instance.GetFloat(EKeys.KEY_PLAYER_EXPERIENCE_CURRENT.ToString());
    }

    public float ExperienceCurrent
    {
        set
        {
            _experience = value;
            experienceSlider.DOValue(_experience, GameConstants.animDuration);

            // The test is strictly greater, so a value exactly equal to the threshold is saved
            // without levelling up. With a threshold of 100 and a value of 130, the overflow is 30
            // and the bar drops to 0.
            if (_experience > ExperienceRequiredForLevelUp)
            {
                _expToAdd = _experience - ExperienceRequiredForLevelUp;
                _experience = 0;

                experienceSlider.value = _experience;
                Invoke("SetSlider", 0.25f);
              
                // Each level adds a constant 2·sqrt(100π), about 35.45, so a threshold of 100
                // becomes about 135.45 and required experience grows linearly.
                ExperienceRequiredForLevelUp = ExperienceRequiredForLevelUp + Mathf.Sqrt(Mathf.PI * 100f) * 2;
                
                PlayerLevelUp();
            }
            else
            {
                // Only this branch saves; after a level-up the carried overflow is saved by
                // SetSlider instead.
                PlayerPrefsPlus.Instance.SetFloat(EKeys.KEY_PLAYER_EXPERIENCE_CURRENT.ToString(), _experience);
            }

        }

        get
        {
            return _experience;
        }
    }

    public float ExperienceRequiredForLevelUp
    {
        set
        {
            _requiredExperienceForLevelUp = value;
            experienceSlider.maxValue = _requiredExperienceForLevelUp;
            PlayerPrefsPlus.Instance.SetFloat(EKeys.KEY_PLAYER_EXPERIENCE_REQUIRED.ToString(), _requiredExperienceForLevelUp);
        }

        get
        {
            return _requiredExperienceForLevelUp;
        }
    }

    /// <summary>
    /// Runs once for every threshold crossing in the setter. The level is kept in PlayerPrefsPlus
    /// rather than in a field, so it persists across sessions, and each level achievement gains one
    /// progress point per call.
    /// </summary>
    public void PlayerLevelUp()
    {
        if (PlayerPrefsPlus.Instance.GetBool(EKeys.KEY_SFX.ToString()))
            SoundManager.Instance.PlaySfxOneShot(EGameSfx.SOUND_SFX_LEVELUP, 1.0f);

        particlePlayerRef.PlayLevelupParticle();

        // The level is read, incremented and written back, so a saved level of 4 becomes 5.
        int level = PlayerPrefsPlus.Instance.GetInt(EKeys.KEY_PLAYER_LEVEL.ToString()) + 1;
        PlayerPrefsPlus.Instance.SetInt(EKeys.KEY_PLAYER_LEVEL.ToString(), level);
        GameManager.Instance.InventoryManagerRef.UnlockInventory();
        gameControllerRef.hudControllerRef.FadeInCustomText(I2.Loc.ScriptLocalization.Get("levelup"));
        textLevel.text = I2.Loc.ScriptLocalization.Get("levelinfo") + " " + PlayerPrefsPlus.Instance.GetInt(EKeys.KEY_PLAYER_LEVEL.ToString());

        GameManager.Instance.AchievementsManagerRef.AddProgressToAchievement(EAchievementId.ACHIEVEMENT_LEVEL_5, 1);
        GameManager.Instance.AchievementsManagerRef.AddProgressToAchievement(EAchievementId.ACHIEVEMENT_LEVEL_10, 1);
        GameManager.Instance.AchievementsManagerRef.AddProgressToAchievement(EAchievementId.ACHIEVEMENT_LEVEL_25, 1);
        GameManager.Instance.AchievementsManagerRef.AddProgressToAchievement(EAchievementId.ACHIEVEMENT_LEVEL_50, 1);
        GameManager.Instance.AchievementsManagerRef.AddProgressToAchievement(EAchievementId.ACHIEVEMENT_LEVEL_75, 1);
        GameManager.Instance.AchievementsManagerRef.AddProgressToAchievement(EAchievementId.ACHIEVEMENT_LEVEL_100, 1);
    }

    void SetSlider()
    {
        // Cleared before the reassignment, which may level up again and carry a new overflow.
        float carried = _expToAdd;
        _expToAdd = 0;
        ExperienceCurrent = carried;
        // If the carried overflow crossed the threshold again, ExperienceCurrent is now 0 and that
        // 0 is saved, while the newer overflow waits for the next SetSlider call.
        PlayerPrefsPlus.Instance.SetFloat(EKeys.KEY_PLAYER_EXPERIENCE_CURRENT.ToString(), ExperienceCurrent);
    }

}
