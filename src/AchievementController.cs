/*
 * Fills the achievement screen. On start it takes the achievement list from the game manager and
 * shows the stored gold coin and candy totals. It then copies each achievement's sprites,
 * localized description and bonus into the UI slot at the same index. BackClicked plays an
 * optional click sound and returns to the main menu.
 */
using UnityEngine;
using UnityEngine.UI;
 

public class AchievementController : MonoBehaviour {

    [SerializeField]
    private Text totalGoldCoins;
    [SerializeField]
    private Text totalCandy;
    [SerializeField]
    private AchievementStruct[] achievementData;
    private AchievementsBase[] achievementList;
    
   
    void Start()
    {
        // Must be filled before SetAchievements runs, because that loop reads this array.
        achievementList = GameManager.Instance.AchievementsManagerRef.GetAllAchievementList();
        // These null checks only log, and Start still goes on to SetAchievements.
        if (achievementList == null)
        {
            Debug.Log("List is NULL");
        }

        if (achievementData == null)
        {
            Debug.Log("Data is NULL");
        }

        if (totalGoldCoins == null)
        {
            Debug.Log("Text is NULL");
        }
        else
        {
            // The totals are shown exactly as the stored strings, with no number formatting.
            totalGoldCoins.text = PlayerPrefsPlus.Instance.GetString(EKeys.KEY_TOTAL_GOLDCOIN.ToString());
        }

        if (totalCandy == null)
        {
            Debug.Log("Text is NULL");
        }
        else
        { 
            totalCandy.text = PlayerPrefsPlus.Instance.GetString(EKeys.KEY_TOTAL_CANDY.ToString());
        }

        SetAchievements();
    }

    private void SetAchievements()
    { 
        for (int i = 0; i < achievementList.Length; i++)
        {
            // Only the background sprite depends on completion; the description and bonus fields
            // are set the same way either way.
            if (achievementList[i].AchievementCompleted)
            {
                achievementData[i].imageBg.sprite = achievementList[i].ImageComplete;
            }
            else
            {
                achievementData[i].imageBg.sprite = achievementList[i].ImageInComplete;
            }

            achievementData[i].achievementDescription.text = I2.Loc.ScriptLocalization.Get(achievementList[i].Description, false);
            achievementData[i].bonusImage.sprite = achievementList[i].BonusSprite;
            achievementData[i].bonusAmount.text = achievementList[i].BonusCurrencyAmount.ToString();
        }

    }

    public void BackClicked()
    {
        // The click sound plays only when the stored SFX setting is true.
        if (PlayerPrefsPlus.Instance.GetBool(EKeys.KEY_SFX.ToString()))
        {
            SoundManager.Instance.PlaySfxSound(EGameSfx.SOUND_SFX_CLICK, 1.0f);
        }

        // Fades out and then loads the main menu.
        Fader.Instance.FadeAndLoad((int)EScenes.SCENE_MAINMENU, false);
    }


} 
