/*
 * Enemy and boss prefabs for one scene, looked up by sceneId.
 */
using UnityEngine;

[System.Serializable]
public class EnemyBase
{
    public GameObject[] enemyPrefab;
    public GameObject[] bossPrefab;
    public EScenes sceneId = EScenes.SCENE_NONE;
}
