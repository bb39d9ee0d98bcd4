/*
 * Serialized fields keep a gun's fixed settings, while each property reads or writes
 * PlayerPrefsPlus on every access, under a key made of GunId's enum name followed by a suffix
 * matching the property name, so the instance caches nothing. Two entries with the same GunId
 * therefore share all stored values. Renaming an EGuns member or a key suffix leaves earlier saves
 * unread.
 */
using UnityEngine;
using System;

/// <summary>
/// Serialized per-gun settings (id, name term, sprites, price, currency, unlock level), while what
/// play changes (lock, primary/secondary, state, upgrade levels, stats and upgrade prices) is kept
/// in PlayerPrefsPlus under keys built from GunId, e.g. "GUN_COSMIC_ZAPPERLocked".
/// </summary>
[Serializable]
public class InventoryBase {

	/// <summary>
	/// GunId's ToString is the prefix of every stored key below, so changing it on an entry points
	/// that entry at a different saved set.
	/// </summary>
	public EGuns GunId;
	public string GunName;

	public Sprite GunSprite;
	public Sprite GunCurrencyImage;

	public int GunPrice;
	/// <summary>
	/// Names the currency GunPrice is charged in.
	/// </summary>
	public ECurrencyType currencyType;
	public int UnlockGunAtLevel;

	/// <summary>
	/// Each set is written straight to PlayerPrefsPlus; nothing here seeds a default, so a first
	/// read returns whatever PlayerPrefsPlus gives for an absent key.
	/// </summary>
	public bool Locked {
		get { return PlayerPrefsPlus.Instance.GetBool(GunId.ToString() + "Locked"); }
		set { PlayerPrefsPlus.Instance.SetBool(GunId.ToString() + "Locked", value); }
	}

	public bool IsPrimary {
		get { return PlayerPrefsPlus.Instance.GetBool(GunId.ToString() + "IsPrimary"); }
		set { PlayerPrefsPlus.Instance.SetBool(GunId.ToString() + "IsPrimary", value); }
	}

	public bool IsSecondary {
		get { return PlayerPrefsPlus.Instance.GetBool(GunId.ToString() + "IsSecondary"); }
		set { PlayerPrefsPlus.Instance.SetBool(GunId.ToString() + "IsSecondary", value); }
	}

	/// <summary>
	/// Stored as the enum's int value and cast back on read, so reordering EGunState members
	/// changes how saved states read back; an int with no matching member still casts without
	/// error.
	/// </summary>
	public EGunState GunState {
		get { return (EGunState)PlayerPrefsPlus.Instance.GetInt(GunId.ToString() + "GunState"); }
		set { PlayerPrefsPlus.Instance.SetInt(GunId.ToString() + "GunState", (int)value); }
	}

	/// <summary>
	/// Damage, clip size and ammo each come as a level, a current value, a step and a gold-coin
	/// upgrade price; this class only stores them and does no arithmetic between them.
	/// </summary>
	public int GunDamageLevel {
		get { return PlayerPrefsPlus.Instance.GetInt(GunId.ToString() + "GunDamageLevel"); }
		set { PlayerPrefsPlus.Instance.SetInt(GunId.ToString() + "GunDamageLevel", value); }
	}

	public int GunDamageCurrent {
		get { return PlayerPrefsPlus.Instance.GetInt(GunId.ToString() + "GunDamageCurrent"); }
		set { PlayerPrefsPlus.Instance.SetInt(GunId.ToString() + "GunDamageCurrent", value); }
	}

	public int GunDamageIncrement {
		get { return PlayerPrefsPlus.Instance.GetInt(GunId.ToString() + "GunDamageIncrement"); }
		set { PlayerPrefsPlus.Instance.SetInt(GunId.ToString() + "GunDamageIncrement", value); }
	}

	public int GoldCoinsGunDamageToUpgrade {
		get { return PlayerPrefsPlus.Instance.GetInt(GunId.ToString() + "GoldCoinsGunDamageToUpgrade"); }
		set { PlayerPrefsPlus.Instance.SetInt(GunId.ToString() + "GoldCoinsGunDamageToUpgrade", value); }
	}

	public int GunClipSizeLevel {
		get { return PlayerPrefsPlus.Instance.GetInt(GunId.ToString() + "GunClipSizeLevel"); }
		set { PlayerPrefsPlus.Instance.SetInt(GunId.ToString() + "GunClipSizeLevel", value); }
	}

	public int GunClipSizeCapacityMax {
		get { return PlayerPrefsPlus.Instance.GetInt(GunId.ToString() + "GunClipSizeCapacityMax"); }
		set { PlayerPrefsPlus.Instance.SetInt(GunId.ToString() + "GunClipSizeCapacityMax", value); }
	}

	/// <summary>
	/// Nothing here keeps the current capacity within GunClipSizeCapacityMax.
	/// </summary>
	public int GunClipSizeCapacityCurrent {
		get { return PlayerPrefsPlus.Instance.GetInt(GunId.ToString() + "GunClipSizeCapacityCurrent"); }
		set { PlayerPrefsPlus.Instance.SetInt(GunId.ToString() + "GunClipSizeCapacityCurrent", value); }
	}

	public int GunClipSizeCapacityIncrement {
		get { return PlayerPrefsPlus.Instance.GetInt(GunId.ToString() + "GunClipSizeCapacityIncrement"); }
		set { PlayerPrefsPlus.Instance.SetInt(GunId.ToString() + "GunClipSizeCapacityIncrement", value); }
	}

	public int GoldCoinsGunClipSizeCapacityToUpgrade {
		get { return PlayerPrefsPlus.Instance.GetInt(GunId.ToString() + "GoldCoinsGunClipSizeCapacityToUpgrade"); }
		set { PlayerPrefsPlus.Instance.SetInt(GunId.ToString() + "GoldCoinsGunClipSizeCapacityToUpgrade", value); }
	}

	public int GunAmmoMax {
		get { return PlayerPrefsPlus.Instance.GetInt(GunId.ToString() + "GunAmmoMax"); }
		set { PlayerPrefsPlus.Instance.SetInt(GunId.ToString() + "GunAmmoMax", value); }
	}

	/// <summary>
	/// Nothing here clamps this to GunAmmoMax, and every set persists at once, so each change of
	/// ammo is its own write.
	/// </summary>
	public int GunAmmoCurrent {
		get { return PlayerPrefsPlus.Instance.GetInt(GunId.ToString() + "GunAmmoCurrent"); }
		set { PlayerPrefsPlus.Instance.SetInt(GunId.ToString() + "GunAmmoCurrent", value); }
	}

	public int GunAmmoIncrement {
		get { return PlayerPrefsPlus.Instance.GetInt(GunId.ToString() + "GunAmmoIncrement"); }
		set { PlayerPrefsPlus.Instance.SetInt(GunId.ToString() + "GunAmmoIncrement", value); }
	}

	public int GoldCoinsGunAmmoToUpgrade {
		get { return PlayerPrefsPlus.Instance.GetInt(GunId.ToString() + "GoldCoinsGunAmmoToUpgrade"); }
		set { PlayerPrefsPlus.Instance.SetInt(GunId.ToString() + "GoldCoinsGunAmmoToUpgrade", value); }
	}

}
