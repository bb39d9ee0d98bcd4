/*
 * Runs the shop screen. It shows coin and candy totals, a spinner and a message popup, and
 * forwards purchase and restore requests to InAppManager. Start registers this instance as
 * InAppManager's controller, fills the totals and hides the spinner and message. It exposes
 * SetSpinner, SetMessage and UpdateGoods as public methods. Rewarded-video buttons ask
 * AdMobAdController to play an ad and pass a callback that adds the reward to the saved total and
 * refreshes its Text. All totals live in PlayerPrefsPlus under EKeys names, and this screen only
 * mirrors them.
 */
using UnityEngine;
using UnityEngine.UI;

public class InAppController : MonoBehaviour
{
    public Text[] totalCostInfo;
    [SerializeField]
    private GameObject spinnerObj;
    [SerializeField]
    private GameObject messageObj;
    [SerializeField]
    private Text textMessage;
    [SerializeField]
    private Text totalGoldCoins;
    [SerializeField]
    private Text totalCandy;
    [SerializeField]
    private GameObject noAdsObj;

    // Use this for initialization
    void Start()
    {
        // Registration happens before the null checks below, so the manager holds this instance
        // even if some fields are unassigned.
        InAppManager.Instance.InAppControllerRef = this;

        if (InAppManager.Instance.InAppControllerRef == null)
        {
            Debug.Log("InApp Controller is NULL");
        }

        if (totalCostInfo.Length <= 0)
        {
            Debug.Log("Length is NULL");
        }

        //Total Goods
        if (totalGoldCoins == null)
        {
            Debug.Log("Text is NULL");
        }
        else
        {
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

        if (spinnerObj == null)
        {
            Debug.Log("Spinner is NULL");
        }
        else
        {
            SetSpinner(false);
        }

        if (messageObj == null)
        {
            Debug.Log("Message is NULL");
        }
        else
        {
            // Hides the popup and clears its text, so no old message shows on entering the shop.
            SetMessage(false, string.Empty);
        }

        if (noAdsObj == null)
        {
            Debug.Log("Object is NULL");
        }
        else
        {
            noAdsObj.SetActive(true);
        }
    }

    //shows and hides spinner
    public void SetSpinner(bool _val)
    {
        spinnerObj.SetActive(_val);
    }

    //shows and hides message with input message
    //SETS MESSAGE HERE
    public void SetMessage(bool _active, string _message = "")
    {
        messageObj.SetActive(_active);
        textMessage.text = _message;
    }

    /// <summary>
    /// The sound plays first, and _buttonId is passed unchanged to InAppManager.PurchaseProduct.
    /// </summary>
    public void ProductClicked(int _buttonId)
    {

        if( PlayerPrefsPlus.Instance.GetBool(EKeys.KEY_SFX.ToString()) )
        {
            SoundManager.Instance.PlaySfxSound (EGameSfx.SOUND_SFX_CLICK, 1.0f);
        }

        InAppManager.Instance.PurchaseProduct(_buttonId);
    }

    /// <summary>
    /// Rereads both totals from storage, so the Texts show whatever values are currently saved.
    /// </summary>
    public void UpdateGoods()
    {
        totalGoldCoins.text = PlayerPrefsPlus.Instance.GetString(EKeys.KEY_TOTAL_GOLDCOIN.ToString());
        totalCandy.text = PlayerPrefsPlus.Instance.GetString(EKeys.KEY_TOTAL_CANDY.ToString());
    }

    public void OkClicked()
    {
        if (PlayerPrefsPlus.Instance.GetBool(EKeys.KEY_SFX.ToString()))
        {
            SoundManager.Instance.PlaySfxSound(EGameSfx.SOUND_SFX_CLICK, 1.0f);
        }

        SetMessage(false, string.Empty);
    }

    public void RestorePurchaseClicked()
    {
        if (PlayerPrefsPlus.Instance.GetBool(EKeys.KEY_SFX.ToString()))
        {
            SoundManager.Instance.PlaySfxSound(EGameSfx.SOUND_SFX_CLICK, 1.0f);
        }

        InAppManager.Instance.RestorePurchase();
    }

    public void BackClicked()
    {

        if (PlayerPrefsPlus.Instance.GetBool(EKeys.KEY_SFX.ToString()))
        {
            SoundManager.Instance.PlaySfxSound(EGameSfx.SOUND_SFX_CLICK, 1.0f);
        }

        Fader.Instance.FadeAndLoad((int)EScenes.SCENE_MAINMENU, false);
    }

    //FREE GOLDS

    public void onFreeGoldsClicked()
    {
        // Passes onFreeGoldsReward as the callback, so coins are added only inside that method and
        // not here.
        AdMobAdController.controller.DisplayRewardedVideo(onFreeGoldsReward);
    }

    public void onFreeGoldsReward(int number)
    {
        if (PlayerPrefsPlus.Instance.GetBool(EKeys.KEY_SFX.ToString()))
        {
            SoundManager.Instance.PlaySfxSound(EGameSfx.SOUND_SFX_UPGRADECOIN, 1.0f);
        }

        // Reads the total as an int and writes back the sum, e.g. 120 saved and number 50 stores
        // 170. The Text is then refreshed from the stored value read as a string.
        int a = PlayerPrefsPlus.Instance.GetInt(EKeys.KEY_TOTAL_GOLDCOIN.ToString());
        PlayerPrefsPlus.Instance.SetInt(EKeys.KEY_TOTAL_GOLDCOIN.ToString(), (a + number));

        totalGoldCoins.text = PlayerPrefsPlus.Instance.GetString(EKeys.KEY_TOTAL_GOLDCOIN.ToString());
        SetMessage(true, I2.Loc.ScriptLocalization.Get("rewardcoinsmessage"));
    }

    //FREE CANDIES

    public void onFreeCandiesClicked()
    {
        AdMobAdController.controller.DisplayRewardedVideo(onFreeCandiesReward);
    }

    /// <summary>
    /// Same add-and-refresh flow as onFreeGoldsReward, e.g. 8 saved candies and number 5 stores 13,
    /// but with no sound and no message popup.
    /// </summary>
    public void onFreeCandiesReward(int number)
    {
        int a = PlayerPrefsPlus.Instance.GetInt(EKeys.KEY_TOTAL_CANDY.ToString());
        PlayerPrefsPlus.Instance.SetInt(EKeys.KEY_TOTAL_CANDY.ToString(), (a + number));
        totalCandy.text = PlayerPrefsPlus.Instance.GetString(EKeys.KEY_TOTAL_CANDY.ToString());
    }
}
