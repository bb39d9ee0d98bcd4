/*
 * Groups the UI images and texts that show one achievement and its bonus.
 */
using UnityEngine.UI;

[System.Serializable]
public class AchievementStruct
{
    public Image imageBg;
    public Text achievementDescription;
    public Image bonusImage;
    public Text bonusAmount;
}
