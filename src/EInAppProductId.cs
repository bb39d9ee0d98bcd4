/*
 * Serializable in-app product identifiers, implicitly numbered from 0 (INAPP_GOLD_5000) to 9
 * (INAPP_UNLOCKALLGUNS).
 */
using System;

[Serializable]
public enum EInAppProductId
{
	INAPP_GOLD_5000,
	INAPP_GOLD_10000,
	INAPP_GOLD_20000,
	INAPP_GOLD_350000,
	INAPP_NOADS,
	INAPP_CANDY_50,
	INAPP_CANDY_100,
	INAPP_CANDY_175,
	INAPP_CANDY_225,
	INAPP_UNLOCKALLGUNS
}
