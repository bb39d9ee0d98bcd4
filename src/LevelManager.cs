/*
 * Gives access to the level and enemy assets. Entries are found by comparing their sceneId with a
 * level id, usually GameManager's CurrentLevelId. The level entries' isActive and isPlaying flags
 * are changed in place. A level starts playing through SetLevelToPlay only when it is already
 * active, and ResetAllLevels clears both flags on every entry.
 */
using UnityEngine;

public class LevelManager : MonoBehaviour {

    // Level Info
    public EnemyInfo EnemyAsset;
    public LevelInfo LevelAsset;

    /// <summary>
    /// Missing assets are only logged; the lookups below use them without checking.
    /// </summary>
    void Awake()
    {
        if (EnemyAsset == null)
        {
            Debug.Log("Enemy Asset is NULL");
        }

        if (LevelAsset == null)
        {
            Debug.Log("Level Asset is NULL");
        }
    }

    public LevelBase[] GetAllLevelInfo()
    {
        return LevelAsset.LevelList; 
    }

    /// <summary>
    /// Returns the first entry whose sceneId, cast to int, equals _levelId, or null when none
    /// matches.
    /// </summary>
    public LevelBase GetLevelInfo(int _levelId)
    {
        for (int i = 0; i < LevelAsset.LevelList.Length; i++)
        {
            if ((int)LevelAsset.LevelList[i].sceneId == _levelId)
            {
                return LevelAsset.LevelList[i];
            }
        }

        return null;
    }

    /// <summary>
    /// Returns null instead of throwing when _index is negative or past the end.
    /// </summary>
    public LevelBase GetLevelInfoByIndex(int _index)
    {
        for (int i = 0; i < LevelAsset.LevelList.Length; i++)
        {
            if (i == _index)
            {
                return LevelAsset.LevelList[i];
            }
        }

        return null;
    }

    public LevelBase GetCurrentLevelInfo()
    {
        for (int i = 0; i < LevelAsset.LevelList.Length; i++)
        {
            if ((int)LevelAsset.LevelList[i].sceneId == GameManager.Instance.CurrentLevelId)
            {
                return LevelAsset.LevelList[i];
            }
        }
        
        return null;
    }

    /// <summary>
    /// Counts active levels among only the first _missionCount entries. A value larger than the list
    /// length throws.
    /// </summary>
    public int GetActiveMissions(int _missionCount)
    { 
        int result = 0;
        for (int i = 0; i < _missionCount; i++)
        {
            if (LevelAsset.LevelList[i].isActive)
            { 
                result++;
            }
        }

        return result;
    }
     
    public LevelBase GetLevelIsPlaying()
    {
        for (int i = 0; i < LevelAsset.LevelList.Length; i++)
        {
            // Both conditions must hold, so a playing entry for another scene is ignored.
            if (LevelAsset.LevelList[i].isPlaying == true && (int)LevelAsset.LevelList[i].sceneId == GameManager.Instance.CurrentLevelId)
            {
                return LevelAsset.LevelList[i];
            }
        }

        return null;
    }

    /// <summary>
    /// An active, idle level becomes playing and true is returned. An inactive one stays idle and
    /// false is returned. One already playing returns true unchanged.
    /// </summary>
    public bool SetLevelToPlay(int _level)
    { 
        LevelBase data = GetLevelInfo(_level);
        if (data.isPlaying == false && data.isActive)
        {
            data.isPlaying = true;
        }

        return data.isPlaying;
    }

    public EnemyBase[] GetAllEnemyListInfo()
    {
        return EnemyAsset.EnemyList; 
    }

    /// <summary>
    /// Indexes by array position, not by level id.
    /// </summary>
    public EnemyBase GetEnemyInfo(int _index)
    {
        return EnemyAsset.EnemyList[_index]; 
    }

    public EnemyBase GetCurrentLevelEnemyInfo()
    {
        for (int i = 0; i < EnemyAsset.EnemyList.Length; i++)
        {
            if ((int)EnemyAsset.EnemyList[i].sceneId == GameManager.Instance.CurrentLevelId)
            {
                return EnemyAsset.EnemyList[i];
            }
        }

        return null;
    }

    //
    // OTHERS
    //
    public void ResetAllLevels()
    {
        // Only the run flags are cleared; settings and rewards stay.
        for (int i = 0; i < LevelAsset.LevelList.Length; i++)
        {
            LevelAsset.LevelList[i].isActive = false;
            LevelAsset.LevelList[i].isPlaying = false;
        }

    } // function
     


} // class
