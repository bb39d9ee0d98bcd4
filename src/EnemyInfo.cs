/*
 * Asset holding the enemy prefab sets, one entry per scene.
 */
using UnityEngine;

[System.Serializable]
public class EnemyInfo : ScriptableObject {

    public EnemyBase[] EnemyList;
}
