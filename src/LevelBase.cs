/*
 * Settings, rewards and run-state flags for one level. LevelManager finds entries by sceneId and
 * switches isActive and isPlaying on them.
 */
using UnityEngine;

[System.Serializable]
public class LevelBase
{
    public EScenes sceneId = EScenes.SCENE_NONE;
    public ELevelMode levelMode = ELevelMode.LEVEL_MODE_NONE;
    public int enemyLevel = 0;
    public int survivalTimer = 0;
    public int spawnCount = 0;
    public bool isBossMode = false;
     
    public Vector2 hudPosition = Vector2.zero;

    public int rewardCoins = 0;
    public int rewardCandy = 0;
    public int rewardXP = 0;

    public bool isPlaying = false;
    public bool isActive = false;

    /// <summary>
    /// Clears both flags only if the level is active; a level that is playing but not active stays
    /// playing.
    /// </summary>
    public void LevelCompleted()
    {
        if (isActive == true)
        {
            isPlaying = false;
            isActive = false;
        }
    }

    /// <summary>
    /// Puts every field back to its declared default, including sceneId and the rewards.
    /// </summary>
    public void Reset()
    {
        sceneId = EScenes.SCENE_NONE;
        levelMode = ELevelMode.LEVEL_MODE_NONE;
        enemyLevel = 0;
        survivalTimer = 0;
        spawnCount = 0;
        isBossMode = false;

        hudPosition = Vector2.zero;

        rewardCoins = 0;
        rewardCandy = 0;
        rewardXP = 0;

        isPlaying = false;
        isActive = false;
    }

}
