/*
 * Asset holding every level's settings and its active and playing flags.
 */
using UnityEngine;

[System.Serializable]
public class LevelInfo : ScriptableObject {
     
    public LevelBase[] LevelList;

}
