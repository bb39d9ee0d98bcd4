/*
 * Makes each of three serialized win-screen buttons visible on start. Any button left unassigned
 * is only logged, and nothing here ever hides a button.
 */
using UnityEngine;

public class GameWinButtonHandler : MonoBehaviour
{
    [SerializeField]
    GameObject EveryplayButton;
    [SerializeField]
    GameObject AchievementButton;
    [SerializeField]
    GameObject SubmitScoreButton;

    void Start()
    {
        // Each button is checked on its own, so one missing reference does not stop the others
        // from being shown.
        if (EveryplayButton == null)
        {
            Debug.Log("Button is NULL");
        } else
        {
            EveryplayButton.SetActive(true);
        }
        if (AchievementButton == null)
        {
            Debug.Log("Button is NULL");
        }
        else
        {
            AchievementButton.SetActive(true);
        }
        if (SubmitScoreButton == null)
        {
            Debug.Log("Button is NULL");
        }
        else
        {
            SubmitScoreButton.SetActive(true);
        }
    }
}
