using System;

/// <summary>
/// TOTAL_GUNS is 8, the count of guns above it; GUN_NONE is 9.
/// </summary>
[Serializable]
public enum EGuns
{
	GUN_COSMIC_ZAPPER,
	GUN_THERMAL_PHASER,
	GUN_CAP_HUNTER_RIFLE,
	GUN_BADBOY_1000,
	GUN_RAPIDSTRIKE_200,
	GUN_RECON_BLASTER,
	GUN_MEGA_STRIKER_ELITE,
	GUN_MEGA_SHOTGUN_XTREME,
	TOTAL_GUNS,
	GUN_NONE
}
