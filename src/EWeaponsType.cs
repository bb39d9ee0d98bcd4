/*
 * Serializable weapon types: assault rifle is 0 and shotgun is 1.
 */
using System;

[Serializable]
public enum EWeaponsType
{
	WEAPON_ASSAULT_RIFLE,
	WEAPON_SHOTGUN
}
