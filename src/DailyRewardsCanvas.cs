using UnityEngine;
using UnityEngine.UI;

public class DailyRewardsCanvas : MonoBehaviour {

    //Daily Rewards reference
    private DailyRewards dailyRewards;

    //Amount field
    public Text rewardAmount;

    //Menu controller reference
    public MenuController menuControllerRef;
    

    // Use this for initialization
    void Awake()
    {
        //Find the instance of Daily Rewards
        dailyRewards = GameObject.FindObjectOfType<DailyRewards>();

        //Update the UI
        UpdateUI();
    }

    //Button Claim
    public void OnClaimClick()
    {
        // The claim sound plays only when the SFX setting is on.
        if (PlayerPrefsPlus.Instance.GetBool(EKeys.KEY_SFX.ToString()))
        {
            SoundManager.Instance.PlaySfxSound(EGameSfx.SOUND_SFX_UPGRADECOIN, 1f);
        }
        //Claim the prize for the available reward
        int prize = dailyRewards.ClaimPrize(dailyRewards.availableReward);

        //Here we add the amount e.g. Local Currency Coins
        int totalcoin = PlayerPrefsPlus.Instance.GetInt(EKeys.KEY_TOTAL_GOLDCOIN.ToString()) + prize;
        // The prize is added to the stored total, e.g. 250 saved plus a prize of 50 shows and
        // saves 300.
        menuControllerRef.totalGoldCoins.text = totalcoin.ToString();
        PlayerPrefsPlus.Instance.SetInt(EKeys.KEY_TOTAL_GOLDCOIN.ToString(), totalcoin);

        //Check if there is any available reward, if true the button will not interact
        dailyRewards.CheckRewards();

        //Update the UI
        UpdateUI();

        //Close the pop up
        Destroy(transform.root.gameObject);
    }

    /// <summary>
    /// THIS IS ONLY FOR UI PURPOSE
    /// </summary>
    public void UpdateUI()
    {
        bool isLast = false;
        for (int i = 0; i < dailyRewards.rewards.Count; i++)
        {
            int amount = dailyRewards.rewards[i];
            int day = i + 1;

            // Days are 1-based: rewards[0] is day 1, so index i matches availableReward when i + 1
            // equals it.
            bool isAvailable = day == dailyRewards.availableReward;

            //If this day is available
            if (isAvailable)
            {
                //Set the reward amount in the field
                rewardAmount.text = amount.ToString();
                // Stops at the first match; if no day is available, rewardAmount keeps its
                // previous text.
                return;
            }
        }
    }

    //Button Reset
    public void OnResetClick()
    {
        // Clears the saved last-reward keys; the in-memory time is reset as well, so both agree.
        PlayerPrefs.DeleteKey("LastReward");
        PlayerPrefs.DeleteKey("LastRewardTime");

        dailyRewards.lastRewardTime = System.DateTime.MinValue;
        dailyRewards.CheckRewards();
        UpdateUI();
    }

    //Button Add Day
    public void OnAdvanceDayClick()
    {
        // Test buttons move the timer forward to simulate elapsed time, then recheck and redraw.
        dailyRewards.timer = dailyRewards.timer.AddDays(1);
        dailyRewards.CheckRewards();
        UpdateUI();
    }

    //Button Add Hour
    public void OnAdvanceHourClick()
    {
        dailyRewards.timer = dailyRewards.timer.AddHours(1);
        dailyRewards.CheckRewards();
        UpdateUI();
    }
}
