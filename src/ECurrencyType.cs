/*
 * Serializable currency kinds, implicitly 0 gold coin, 1 candy, 2 other.
 */
using System;

[Serializable]
public enum ECurrencyType
{
	CURRENCY_TYPE_GOLDCOIN,
	CURRENCY_TYPE_CANDY,
	CURRENCY_TYPE_OTHER
}
