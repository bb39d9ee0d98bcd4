/*
 * Serializable gun states, implicitly numbered equipped 0, buy 1, equip 2.
 */
using System;

[Serializable]
public enum EGunState
{
	GUN_STATE_EQUIPPED,
	GUN_STATE_BUY,
	GUN_STATE_EQUIP
}
