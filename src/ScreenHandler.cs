using UnityEngine;

/// <summary>
/// Canvas array is indexed by EResult values, so its order must match that enum.
/// </summary>
public class ScreenHandler : MonoBehaviour
{
    [SerializeField]
    GameObject[] canvasObj;

    void Start()
    {
        if (canvasObj.Length <= 0)
        {
            Debug.Log("Canvas is NULL");
            return;
        }

        ResetAll();
    }

    /// <summary>
    /// Shows only the canvas for this result and hides all others.
    /// </summary>
    public void Show(EResult _result)
    {
        for (int i = 0; i < canvasObj.Length; i++)
        {
            if (i == (int)_result)
            {
                canvasObj[i].SetActive(true);
            }
            else
            {
                canvasObj[i].SetActive(false);
            }
        }
    }

    /// <summary>
    /// Adds the score and control canvases without hiding the rest.
    /// </summary>
    public void ShowGameControlsAndHud()
    {
        for (int i = 0; i < canvasObj.Length; i++)
        {
            if (i == (int)EResult.ESCORE || i == (int)EResult.ECONTROL)
            {
                canvasObj[i].SetActive(true);
            }
        }
    }

    /// <summary>
    /// Sounds pause always, but resume on exit only when music is enabled.
    /// </summary>
    public void ShowPause()
    {
        canvasObj[(int)EResult.EPAUSE].SetActive(true);
        SoundManager.Instance.PauseAll();
        GameManager.Instance.PauseGame();
    }

    public void ExitPause()
    {
        canvasObj[(int)EResult.EPAUSE].SetActive(false);
        GameManager.Instance.ResumeGame();
        if (PlayerPrefsPlus.Instance.GetBool(EKeys.KEY_MUSIC.ToString()))
            SoundManager.Instance.ResumeAll();
    }

    public void ShowNoHud()
    {
        for (int i = 0; i < canvasObj.Length; i++)
        {
            canvasObj[i].SetActive(false);
        }
    }


    public void ResetAll()
    {
        for (int i = 0; i < canvasObj.Length; i++)
        {
            canvasObj[i].SetActive(false);
        }
    }


    public void YesClicked()
    {
        if (PlayerPrefsPlus.Instance.GetBool(EKeys.KEY_SFX.ToString()))
            SoundManager.Instance.PlaySfxSound(EGameSfx.SOUND_SFX_CLICK, 1.0f);

        // Yes reloads the game scene; No returns to the menu.
        Fader.Instance.FadeAndLoad(EGameScene.EGAME_SCENE_GAME, false);
    }

    public void NoClicked()
    {
        if (PlayerPrefsPlus.Instance.GetBool(EKeys.KEY_SFX.ToString()))
            SoundManager.Instance.PlaySfxSound(EGameSfx.SOUND_SFX_CLICK, 1.0f);

        Fader.Instance.FadeAndLoad(EGameScene.EGAME_SCENE_MENU, false);
    }

    public void ShowAchievementLeaderboard()
    {
        if (PlayerPrefsPlus.Instance.GetBool(EKeys.KEY_SFX.ToString()))
            SoundManager.Instance.PlaySfxSound(EGameSfx.SOUND_SFX_CLICK, 1.0f);

        GameCenterManager.Instance.ShowAchievementLeaderboard();
    }

    public void ShowScoreLeaderboard()
    {
        if (PlayerPrefsPlus.Instance.GetBool(EKeys.KEY_SFX.ToString()))
            SoundManager.Instance.PlaySfxSound(EGameSfx.SOUND_SFX_CLICK, 1.0f);

        GameCenterManager.Instance.ShowScoreLeaderboard();
    }

}
