/*
 * Serializable level modes; LEVEL_MODE_NONE comes last at value 3, not 0.
 */
using System;

[Serializable]
public enum ELevelMode
{
	LEVEL_MODE_KILLALL,
	LEVEL_MODE_SURVIVAL,
	LEVEL_MODE_BOSSFIGHT,
	LEVEL_MODE_NONE
}
