/*
 * Switches the game's UI canvases and handles the end-of-game and pause buttons. Start hides every
 * canvas. Show activates the canvas matching a result and hides the rest, while
 * ShowGameControlsAndHud turns on the HUD and touch-control canvases without hiding any others.
 * Pausing and resuming also go through the game and sound managers.
 */
using UnityEngine;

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

    public void ShowGameControlsAndHud()
    {
        for (int i = 0; i < canvasObj.Length; i++)
        {
            if (i == (int)EResult.CANVAS_GAMEHUD || i == (int)EResult.CANVAS_TOUCHCONTROLS)
            {
                canvasObj[i].SetActive(true);
            }
        }
    }

    public void ShowPause()
    {
        // Sounds are paused before the game itself is paused.
        canvasObj[(int)EResult.CANVAS_PAUSE].SetActive(true);
        SoundManager.Instance.PauseAll();
        GameManager.Instance.PauseGame();
    }

    public void ExitPause()
    {
        canvasObj[(int)EResult.CANVAS_PAUSE].SetActive(false);
        GameManager.Instance.ResumeGame();
        // Paused sounds are resumed only when the music setting is on; otherwise they stay paused
        // after the game resumes.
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
        // Every button handler below plays the click sound only when the SFX setting is on.
        if (PlayerPrefsPlus.Instance.GetBool(EKeys.KEY_SFX.ToString()))
            SoundManager.Instance.PlaySfxSound(EGameSfx.SOUND_SFX_CLICK, 1.0f);

        // Yes opens the map (next mission, or a retry); No returns to the menu.
        Fader.Instance.FadeAndLoad((int)EScenes.SCENE_MAPSELECTION, false);
    }

    public void NoClicked()
    {
        if (PlayerPrefsPlus.Instance.GetBool(EKeys.KEY_SFX.ToString()))
            SoundManager.Instance.PlaySfxSound(EGameSfx.SOUND_SFX_CLICK, 1.0f);

        Fader.Instance.FadeAndLoad((int)EScenes.SCENE_MAINMENU, false);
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
