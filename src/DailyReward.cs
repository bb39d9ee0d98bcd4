/*
 * Shows one day of a daily reward list; Refresh writes the localized day label and amount, then
 * sets the overlay and background from isAvailable and isClaimed.
 */
using UnityEngine;
using UnityEngine.UI;

public class DailyReward : MonoBehaviour {

    public Text txtDay;
    public Text txtReward;

    public Image imgBackground;
    public Image notAvailableImage;

    public int day;
    public int reward;
    public bool isClaimed = false;
    public bool isAvailable = false;

    public Sprite availableSprite;
    public Sprite notAvailableSprite;
    public Color claimedColor;

    //Whether the button is focused or not
    bool isFocused = false;

    public void Refresh()
    {
        txtDay.text = I2.Loc.ScriptLocalization.Get("day") + day.ToString();
        txtReward.text = reward.ToString();

        if (isAvailable)
        {
            notAvailableImage.enabled = false;
            // Only this branch sets the background; other states keep whatever sprite it already
            // had.
            imgBackground.sprite = availableSprite;
        }
        else
        {
            if(isClaimed)
            {
                notAvailableImage.enabled = false;
            }
            else
            {
                // The overlay shows only for days that are neither available nor claimed.
                notAvailableImage.enabled = true;
                notAvailableImage.sprite = notAvailableSprite;
            }
            
        }
    }
}
