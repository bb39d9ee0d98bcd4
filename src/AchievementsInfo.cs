/*
 * ScriptableObject asset holding the achievement definitions that the manager searches.
 */
using System;
using UnityEngine;

[Serializable]
public class AchievementsInfo : ScriptableObject {
	
	public AchievementsBase[] AchievementsList;

}
