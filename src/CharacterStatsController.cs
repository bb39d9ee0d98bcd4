/*
 * Fills a statistics screen with saved player totals and returns to the main menu on request.
 * Start logs a message for missing Text references, then SetAllData reads each value from
 * PlayerPrefsPlus under an EKeys name and writes it into its Text. Coin and candy totals are read
 * as strings, and the other counters are read as integers and converted. The values are read once
 * in Start, so the screen does not refresh while it stays open. BackClicked plays a click when the
 * saved SFX flag is on, then fades to the main menu scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class CharacterStatsController : MonoBehaviour
{
    /// <summary>
    /// Each Text is assigned in the Inspector and shows one stored total.
    /// </summary>
    [SerializeField]
    private Text totalGoldCoins;
    [SerializeField]
    private Text totalCandy;

    //TOTAL STATS
    [SerializeField]
    private Text gamesPlayed;
    [SerializeField]
    private Text totalKills;
    [SerializeField]
    private Text totalBarnPlayed;
    [SerializeField]
    private Text totalCrystalMinePlayed;
    [SerializeField]
    private Text totalSwampPlayed;
    [SerializeField]
    private Text totalAlienPlayed;
    [SerializeField]
    private Text totalDesertPlayed;
    [SerializeField]
    private Text dreamsCompleted;
    [SerializeField]
    private Text dreamsFailed;

        
    // Use this for initialization
    void Start()
    {
        if (totalGoldCoins == null)
        {
            Debug.Log("Text is NULL");
        }

        if (totalCandy == null)
        {
            Debug.Log("Text is NULL");
        }

        // One combined check, so the log does not say which field is missing.
        if ((gamesPlayed == null) || (totalKills == null) || (totalBarnPlayed == null) || (totalCrystalMinePlayed == null) || (totalSwampPlayed == null) || (dreamsCompleted == null) || (dreamsFailed == null))
        {
            Debug.Log("Text is NULL");
        }

        SetAllData();
    }
    
    /// <summary>
    /// Each key is an EKeys member name turned into a string, so renaming an enum member changes
    /// which saved value is read.
    /// </summary>
    private void SetAllData ()
    {
        //Character
        totalGoldCoins.text = PlayerPrefsPlus.Instance.GetString(EKeys.KEY_TOTAL_GOLDCOIN.ToString());
        totalCandy.text = PlayerPrefsPlus.Instance.GetString(EKeys.KEY_TOTAL_CANDY.ToString());

        // GetInt's result is converted to a string for display, while the coin and candy lines
        // above read their keys with GetString.
        gamesPlayed.text = PlayerPrefsPlus.Instance.GetInt(EKeys.KEY_TOTAL_GAMESPLAYED.ToString()).ToString();
        totalKills.text = PlayerPrefsPlus.Instance.GetInt(EKeys.KEY_TOTAL_KILLS.ToString()).ToString();
        totalBarnPlayed.text = PlayerPrefsPlus.Instance.GetInt(EKeys.KEY_TOTAL_BARNPLAYED.ToString()).ToString();
        totalCrystalMinePlayed.text = PlayerPrefsPlus.Instance.GetInt(EKeys.KEY_TOTAL_CRYSTALPLAYED.ToString()).ToString();
        totalSwampPlayed.text = PlayerPrefsPlus.Instance.GetInt(EKeys.KEY_TOTAL_SWAMPPLAYED.ToString()).ToString();
        totalAlienPlayed.text = PlayerPrefsPlus.Instance.GetInt(EKeys.KEY_TOTAL_ALIENWORLDPLAYED.ToString()).ToString();
        totalDesertPlayed.text = PlayerPrefsPlus.Instance.GetInt(EKeys.KEY_TOTAL_DESERTPLAYED.ToString()).ToString();
        dreamsCompleted.text = PlayerPrefsPlus.Instance.GetInt(EKeys.KEY_TOTAL_DREAMSCOMPLETED.ToString()).ToString();
        dreamsFailed.text = PlayerPrefsPlus.Instance.GetInt(EKeys.KEY_TOTAL_DREAMSFAILED.ToString()).ToString();
    }

    public void BackClicked ()
    {
        Debug.Log ("Back clicked");

        // Only the click sound depends on the saved SFX flag; the scene change happens either way.
        if (PlayerPrefsPlus.Instance.GetBool(EKeys.KEY_SFX.ToString()))
        {
            SoundManager.Instance.PlaySfxSound (EGameSfx.SOUND_SFX_CLICK, 1.0f);
        }

        // The main menu is the same target used by the shop's back button.
        Fader.Instance.FadeAndLoad((int)EScenes.SCENE_MAINMENU, false);
    }
}
