/*
 * Manages the gun records held in an inventory asset. It looks guns up, unlocks them by player
 * level or all at once, marks one gun primary and one secondary, and resets every gun's upgrade
 * stats and state to fixed defaults. All changes are written straight onto the asset's
 * InventoryList entries, so later reads through this manager see them. Primary and secondary
 * selection treat the array position as the EGuns value, while both reset methods match on each
 * entry's GunId field instead.
 */
using UnityEngine;

public class InventoryManager : MonoBehaviour {

	/// <summary>
	/// The only store this class reads and writes; it must be assigned before any other method is
	/// called.
	/// </summary>
	public InventoryInfo inventoryAsset;
    
    // Use this for initialization
    void Awake()
    {
        // A missing asset is only logged; the other methods use it without checking.
        if (inventoryAsset == null)
        {
            Debug.Log("Inventory Asset is NULL");
        }
    }

    /// <summary>
    /// Unlocks each locked gun whose unlock level the stored player level has reached.
    /// </summary>
    public void UnlockInventory()
    {
        InventoryBase[] list = GetAllInventoryListInfo();
        // Returns early, leaving every gun unchanged, when the asset has no list.
        if (list == null)
        {
            Debug.Log("Inventory List is NULL");
            return;
        }

        for (int i = 0; i < list.Length; i++)
        {
            if (list[i].Locked == true)
            {
                // The stored level is read again for each locked gun. A gun unlocks when the level
                // is equal to or above its UnlockGunAtLevel: level 5 unlocks a gun set to 5 but
                // not one set to 6. Guns already unlocked are never locked again here.
                if (PlayerPrefsPlus.Instance.GetInt(EKeys.KEY_PLAYER_LEVEL.ToString()) >= list[i].UnlockGunAtLevel)
                {
                    list[i].Locked = false;
                }
            }
        }
    }

    /// <summary>
    /// The id is an array position; a value outside 0 to Length-1 throws.
    /// </summary>
    public InventoryBase GetInventoryInfo(int _inventoryId)
    {
        return inventoryAsset.InventoryList[_inventoryId];  
    }

    public InventoryBase[] GetAllInventoryListInfo()
    {
        return inventoryAsset.InventoryList;
    }

    /// <summary>
    /// Returns the first entry flagged primary, or null when none is. Unlike GetPrimaryGunId, it
    /// does not also check the secondary flag.
    /// </summary>
    public InventoryBase GetPrimaryGunInfo()
    {
        InventoryBase data = null;
        InventoryBase[] list = GetAllInventoryListInfo();
        for (int i = 0; i < list.Length; i++)
        {
            if (list[i].IsPrimary)
            {
                data = list[i];
                break;
            }
        }
        return data;
    }

    /// <summary>
    /// Makes the gun at position (int)_gunId the only primary and clears the flag on every other
    /// entry.
    /// </summary>
    public void SetPrimaryGun(EGuns _gunId)
    {
        InventoryBase[] list = GetAllInventoryListInfo();
        for (int i = 0; i < list.Length; i++)
        {
            // set the equipped gun to be primary, also not to be secondary just in case
            if (i == (int)_gunId && list[i].IsSecondary == false)
            {
                // If the chosen gun is currently secondary, it falls into the else branch like all
                // the others. No gun is primary afterwards: SetPrimaryGun(2) while gun 2 is
                // secondary leaves every IsPrimary false.
                list[i].IsPrimary = true;
            }
            else
            {
                // else set to be not the primary gun
                list[i].IsPrimary = false;
            }
        }
    }

    /// <summary>
    /// Returns the EGuns value equal to the position of the first gun that is primary and not
    /// secondary, or GUN_NONE when there is none. With entries 0 and 3 both primary, 0 is returned
    /// because the loop stops at the first match.
    /// </summary>
    public EGuns GetPrimaryGunId()
    {
        EGuns gunId = EGuns.GUN_NONE;
        InventoryBase[] list = GetAllInventoryListInfo();
        for (int i = 0; i < list.Length; i++)
        {
            if (list[i].IsPrimary && !list[i].IsSecondary)
            {
                // The cast relies on entry i describing gun (EGuns)i, so the asset order must
                // follow the enum order.
                gunId = (EGuns)i;
                break;
            }
        }

        return gunId;
    }

    /// <summary>
    /// Returns the first entry flagged secondary, or null when none is.
    /// </summary>
    public InventoryBase GetSecondaryGunInfo()
    {
        InventoryBase data = null;
        InventoryBase[] list = GetAllInventoryListInfo();
        for (int i = 0; i < list.Length; i++)
        {
            if (list[i].IsSecondary)
            {
                data = list[i];
                break;
            }
        }
        return data;
    }

    /// <summary>
    /// Mirrors SetPrimaryGun. The chosen gun becomes the only secondary unless it is already
    /// primary; in that case every secondary flag is cleared and no gun stays secondary.
    /// </summary>
    public void SetSecondaryGun(EGuns _gunId)
    {
        InventoryBase[] list = GetAllInventoryListInfo();
        for (int i = 0; i < list.Length; i++)
        {
            if (i == (int)_gunId && list[i].IsPrimary == false)
            {
                list[i].IsSecondary = true;
            }
            else
            {
                list[i].IsSecondary = false;
            }
        }
    }

    /// <summary>
    /// Uses the same position-to-EGuns mapping as GetPrimaryGunId, but requires secondary and not
    /// primary; returns GUN_NONE when nothing matches.
    /// </summary>
    public EGuns GetSecondaryGunId()
    {
        EGuns gunId = EGuns.GUN_NONE;

        InventoryBase[] list = GetAllInventoryListInfo();
        for (int i = 0; i < list.Length; i++)
        {
            if (list[i].IsSecondary && !list[i].IsPrimary)
            {
                gunId = (EGuns)i;
                break;
            }
        }

        return gunId;
    }

    /// <summary>
    /// Unlocks every gun whatever the player level. GunState and the primary and secondary flags
    /// are left as they were.
    /// </summary>
    public void UnlockAllGuns()
    {
        InventoryBase[] list = GetAllInventoryListInfo();
        if (list == null)
        {
            Debug.Log("Inventory List is NULL");
            return;
        }

        for (int i = 0; i < list.Length; i++)
        {
            if (list[i].Locked == true)
            { 
                list[i].Locked = false;
            }
        }
    }

    /// <summary>
    /// Restores fresh-game defaults. Each known gun goes back to damage and clip level 1 with fixed
    /// upgrade prices, and its current clip and ammo are refilled to the new maxima. The cosmic
    /// zapper ends unlocked, equipped and primary. Every other listed gun ends locked, in the buy
    /// state and not primary. An entry whose GunId matches no branch keeps all its values except
    /// the secondary flag.
    /// </summary>
    public void ResetAll()
    {
        for (int i = 0; i < inventoryAsset.InventoryList.Length; i++)
        { 
            // set all guns damage 
            if (inventoryAsset.InventoryList[i].GunId == EGuns.GUN_COSMIC_ZAPPER)
            {
                inventoryAsset.InventoryList[i].GunDamageLevel = 1;
                inventoryAsset.InventoryList[i].GunDamageCurrent = 5;
                inventoryAsset.InventoryList[i].GunDamageIncrement = 1;
                inventoryAsset.InventoryList[i].GoldCoinsGunDamageToUpgrade = 850; 
                // clip size 
                inventoryAsset.InventoryList[i].GunClipSizeLevel = 1;
                inventoryAsset.InventoryList[i].GunClipSizeCapacityMax = 150;
                // Assigned after the maximum, so the current clip copies the new 150 rather than
                // the previous maximum.
                inventoryAsset.InventoryList[i].GunClipSizeCapacityCurrent = inventoryAsset.InventoryList[i].GunClipSizeCapacityMax;
                inventoryAsset.InventoryList[i].GunClipSizeCapacityIncrement = 25;
                inventoryAsset.InventoryList[i].GoldCoinsGunClipSizeCapacityToUpgrade = 250;
                // set ammo
                inventoryAsset.InventoryList[i].GunAmmoMax = 500;
                // Likewise refills ammo to the 500 just set, which is why this line follows the
                // maximum.
                inventoryAsset.InventoryList[i].GunAmmoCurrent = inventoryAsset.InventoryList[i].GunAmmoMax;
                inventoryAsset.InventoryList[i].GunAmmoIncrement = 50;
                inventoryAsset.InventoryList[i].GoldCoinsGunAmmoToUpgrade = 350;
                // set states
                inventoryAsset.InventoryList[i].GunState = EGunState.GUN_STATE_EQUIPPED;
                // This branch is the only one that unlocks and marks primary. IsPrimary is set
                // directly here and cleared in every other branch, so exactly one known gun ends
                // primary.
                inventoryAsset.InventoryList[i].Locked = false;
                inventoryAsset.InventoryList[i].IsPrimary = true;
            }
            else if (inventoryAsset.InventoryList[i].GunId == EGuns.GUN_THERMAL_PHASER)
            {
                // set damage
                inventoryAsset.InventoryList[i].GunDamageLevel = 1;
                // At 65 this is the highest starting damage among these defaults, while each clip
                // upgrade adds only 5.
                inventoryAsset.InventoryList[i].GunDamageCurrent = 65;
                inventoryAsset.InventoryList[i].GunDamageIncrement = 1;
                inventoryAsset.InventoryList[i].GoldCoinsGunDamageToUpgrade = 950; 
                // clip size 
                inventoryAsset.InventoryList[i].GunClipSizeLevel = 1;
                inventoryAsset.InventoryList[i].GunClipSizeCapacityMax = 150;
                inventoryAsset.InventoryList[i].GunClipSizeCapacityCurrent = inventoryAsset.InventoryList[i].GunClipSizeCapacityMax;
                inventoryAsset.InventoryList[i].GunClipSizeCapacityIncrement = 5;
                inventoryAsset.InventoryList[i].GoldCoinsGunClipSizeCapacityToUpgrade = 275;
                // set ammo
                inventoryAsset.InventoryList[i].GunAmmoMax = 400;
                inventoryAsset.InventoryList[i].GunAmmoCurrent = inventoryAsset.InventoryList[i].GunAmmoMax;
                inventoryAsset.InventoryList[i].GunAmmoIncrement = 50;
                inventoryAsset.InventoryList[i].GoldCoinsGunAmmoToUpgrade = 600; 
                // set states
                inventoryAsset.InventoryList[i].GunState = EGunState.GUN_STATE_BUY;
                inventoryAsset.InventoryList[i].Locked = true;
                inventoryAsset.InventoryList[i].IsPrimary = false;
            }
            else if (inventoryAsset.InventoryList[i].GunId == EGuns.GUN_CAP_HUNTER_RIFLE)
            {
                // set damage
                inventoryAsset.InventoryList[i].GunDamageLevel = 1;
                inventoryAsset.InventoryList[i].GunDamageCurrent = 10;
                inventoryAsset.InventoryList[i].GunDamageIncrement = 1;
                inventoryAsset.InventoryList[i].GoldCoinsGunDamageToUpgrade = 850; 
                // clip size
                inventoryAsset.InventoryList[i].GunClipSizeLevel = 1;
                inventoryAsset.InventoryList[i].GunClipSizeCapacityMax = 50;
                // The clip is refilled to the new 50 only because the maximum was assigned first.
                inventoryAsset.InventoryList[i].GunClipSizeCapacityCurrent = inventoryAsset.InventoryList[i].GunClipSizeCapacityMax;
                inventoryAsset.InventoryList[i].GunClipSizeCapacityIncrement = 25;
                inventoryAsset.InventoryList[i].GoldCoinsGunClipSizeCapacityToUpgrade = 250;
                // set ammo
                inventoryAsset.InventoryList[i].GunAmmoMax = 750;
                inventoryAsset.InventoryList[i].GunAmmoCurrent = inventoryAsset.InventoryList[i].GunAmmoMax;
                inventoryAsset.InventoryList[i].GunAmmoIncrement = 50;
                inventoryAsset.InventoryList[i].GoldCoinsGunAmmoToUpgrade = 150; 
                // set states
                inventoryAsset.InventoryList[i].GunState = EGunState.GUN_STATE_BUY;
                inventoryAsset.InventoryList[i].Locked = true;
                inventoryAsset.InventoryList[i].IsPrimary = false;
            }
            else if (inventoryAsset.InventoryList[i].GunId == EGuns.GUN_BADBOY_1000)
            {
                // set damage
                inventoryAsset.InventoryList[i].GunDamageLevel = 1;
                inventoryAsset.InventoryList[i].GunDamageCurrent = 20;
                inventoryAsset.InventoryList[i].GunDamageIncrement = 1;
                inventoryAsset.InventoryList[i].GoldCoinsGunDamageToUpgrade = 825; 
                // clip size
                inventoryAsset.InventoryList[i].GunClipSizeLevel = 1;
                inventoryAsset.InventoryList[i].GunClipSizeCapacityMax = 100;
                inventoryAsset.InventoryList[i].GunClipSizeCapacityCurrent = inventoryAsset.InventoryList[i].GunClipSizeCapacityMax;
                inventoryAsset.InventoryList[i].GunClipSizeCapacityIncrement = 25;
                inventoryAsset.InventoryList[i].GoldCoinsGunClipSizeCapacityToUpgrade = 210;
                // set ammo 
                inventoryAsset.InventoryList[i].GunAmmoMax = 500;
                inventoryAsset.InventoryList[i].GunAmmoCurrent = inventoryAsset.InventoryList[i].GunAmmoMax;
                inventoryAsset.InventoryList[i].GunAmmoIncrement = 25;
                inventoryAsset.InventoryList[i].GoldCoinsGunAmmoToUpgrade = 125; 
                // set states
                inventoryAsset.InventoryList[i].GunState = EGunState.GUN_STATE_BUY;
                inventoryAsset.InventoryList[i].Locked = true;
                inventoryAsset.InventoryList[i].IsPrimary = false;
            }
            else if (inventoryAsset.InventoryList[i].GunId == EGuns.GUN_RAPIDSTRIKE_200)
            {
                // set damage
                inventoryAsset.InventoryList[i].GunDamageLevel = 1; 
                inventoryAsset.InventoryList[i].GunDamageCurrent = 25;
                inventoryAsset.InventoryList[i].GunDamageIncrement = 1;
                inventoryAsset.InventoryList[i].GoldCoinsGunDamageToUpgrade = 900; 
                // clip size
                inventoryAsset.InventoryList[i].GunClipSizeLevel = 1;
                inventoryAsset.InventoryList[i].GunClipSizeCapacityMax = 100;
                inventoryAsset.InventoryList[i].GunClipSizeCapacityCurrent = inventoryAsset.InventoryList[i].GunClipSizeCapacityMax;
                inventoryAsset.InventoryList[i].GunClipSizeCapacityIncrement = 30;
                inventoryAsset.InventoryList[i].GoldCoinsGunClipSizeCapacityToUpgrade = 175; 
                // set ammo
                inventoryAsset.InventoryList[i].GunAmmoMax = 600;
                inventoryAsset.InventoryList[i].GunAmmoCurrent = inventoryAsset.InventoryList[i].GunAmmoMax;
                inventoryAsset.InventoryList[i].GunAmmoIncrement = 50;
                inventoryAsset.InventoryList[i].GoldCoinsGunAmmoToUpgrade = 150;
                // set states 
                inventoryAsset.InventoryList[i].GunState = EGunState.GUN_STATE_BUY;
                inventoryAsset.InventoryList[i].Locked = true;
                inventoryAsset.InventoryList[i].IsPrimary = false;
            }
            else if (inventoryAsset.InventoryList[i].GunId == EGuns.GUN_RECON_BLASTER)
            { 
                // set damage
                inventoryAsset.InventoryList[i].GunDamageLevel = 1;
                inventoryAsset.InventoryList[i].GunDamageCurrent = 30;
                inventoryAsset.InventoryList[i].GunDamageIncrement = 1;
                inventoryAsset.InventoryList[i].GoldCoinsGunDamageToUpgrade = 1350; 
                // clip size
                inventoryAsset.InventoryList[i].GunClipSizeLevel = 1;
                // The smallest starting clip of these defaults, 15, grows by 5 per clip upgrade.
                inventoryAsset.InventoryList[i].GunClipSizeCapacityMax = 15;
                inventoryAsset.InventoryList[i].GunClipSizeCapacityCurrent = inventoryAsset.InventoryList[i].GunClipSizeCapacityMax;
                inventoryAsset.InventoryList[i].GunClipSizeCapacityIncrement = 5;
                inventoryAsset.InventoryList[i].GoldCoinsGunClipSizeCapacityToUpgrade = 300;
                // set ammo
                inventoryAsset.InventoryList[i].GunAmmoMax = 350;
                inventoryAsset.InventoryList[i].GunAmmoCurrent = inventoryAsset.InventoryList[i].GunAmmoMax;
                inventoryAsset.InventoryList[i].GunAmmoIncrement = 10;
                inventoryAsset.InventoryList[i].GoldCoinsGunAmmoToUpgrade = 250; 
                // set states
                inventoryAsset.InventoryList[i].GunState = EGunState.GUN_STATE_BUY;
                inventoryAsset.InventoryList[i].Locked = true;
                inventoryAsset.InventoryList[i].IsPrimary = false;
            }
            else if (inventoryAsset.InventoryList[i].GunId == EGuns.GUN_MEGA_STRIKER_ELITE)
            { 
                // set damage
                inventoryAsset.InventoryList[i].GunDamageLevel = 1;
                inventoryAsset.InventoryList[i].GunDamageCurrent = 45;
                inventoryAsset.InventoryList[i].GunDamageIncrement = 1;
                inventoryAsset.InventoryList[i].GoldCoinsGunDamageToUpgrade = 1150; 
                // clip size
                inventoryAsset.InventoryList[i].GunClipSizeLevel = 1;
                inventoryAsset.InventoryList[i].GunClipSizeCapacityMax = 50;
                inventoryAsset.InventoryList[i].GunClipSizeCapacityCurrent = inventoryAsset.InventoryList[i].GunClipSizeCapacityMax;
                inventoryAsset.InventoryList[i].GunClipSizeCapacityIncrement = 10;
                inventoryAsset.InventoryList[i].GoldCoinsGunClipSizeCapacityToUpgrade = 215;
                // set ammo
                inventoryAsset.InventoryList[i].GunAmmoMax = 300;
                inventoryAsset.InventoryList[i].GunAmmoCurrent = inventoryAsset.InventoryList[i].GunAmmoMax;
                inventoryAsset.InventoryList[i].GunAmmoIncrement = 20;
                inventoryAsset.InventoryList[i].GoldCoinsGunAmmoToUpgrade = 300; 
                // set states
                inventoryAsset.InventoryList[i].GunState = EGunState.GUN_STATE_BUY;
                inventoryAsset.InventoryList[i].Locked = true;
                inventoryAsset.InventoryList[i].IsPrimary = false;
            }
            else if (inventoryAsset.InventoryList[i].GunId == EGuns.GUN_MEGA_SHOTGUN_XTREME)
            { 
                // set damage
                inventoryAsset.InventoryList[i].GunDamageLevel = 1;
                inventoryAsset.InventoryList[i].GunDamageCurrent = 60;
                inventoryAsset.InventoryList[i].GunDamageIncrement = 1;
                inventoryAsset.InventoryList[i].GoldCoinsGunDamageToUpgrade = 1500; 
                // clip size 
                inventoryAsset.InventoryList[i].GunClipSizeLevel = 1;
                inventoryAsset.InventoryList[i].GunClipSizeCapacityMax = 25;
                inventoryAsset.InventoryList[i].GunClipSizeCapacityCurrent = inventoryAsset.InventoryList[i].GunClipSizeCapacityMax;
                inventoryAsset.InventoryList[i].GunClipSizeCapacityIncrement = 5;
                inventoryAsset.InventoryList[i].GoldCoinsGunClipSizeCapacityToUpgrade = 275;
                // set ammo
                inventoryAsset.InventoryList[i].GunAmmoMax = 500;
                inventoryAsset.InventoryList[i].GunAmmoCurrent = inventoryAsset.InventoryList[i].GunAmmoMax;
                inventoryAsset.InventoryList[i].GunAmmoIncrement = 50;
                inventoryAsset.InventoryList[i].GoldCoinsGunAmmoToUpgrade = 350; 
                // set states
                inventoryAsset.InventoryList[i].GunState = EGunState.GUN_STATE_BUY;
                inventoryAsset.InventoryList[i].Locked = true;
                inventoryAsset.InventoryList[i].IsPrimary = false;
            }

            // Runs for every entry, matched or not, so no gun is secondary after a reset.
            inventoryAsset.InventoryList[i].IsSecondary = false;
        }
    }

    /// <summary>
    /// A lighter reset. The cosmic zapper and thermal phaser get the same stats and states as in
    /// ResetAll. The cap hunter rifle is unlocked and set to the equip state, with its upgrades
    /// kept. The remaining listed guns keep their state, lock and upgrades and only lose the
    /// primary flag. The cosmic zapper again ends as the only primary, and any bought upgrades on
    /// it are lost.
    /// </summary>
    public void ResetAllOldUser()
    {
        for (int i = 0; i < inventoryAsset.InventoryList.Length; i++)
        {
            // set all guns damage 
            if (inventoryAsset.InventoryList[i].GunId == EGuns.GUN_COSMIC_ZAPPER)
            {
                inventoryAsset.InventoryList[i].GunDamageLevel = 1;
                inventoryAsset.InventoryList[i].GunDamageCurrent = 5;
                inventoryAsset.InventoryList[i].GunDamageIncrement = 1;
                inventoryAsset.InventoryList[i].GoldCoinsGunDamageToUpgrade = 850;
                // clip size 
                inventoryAsset.InventoryList[i].GunClipSizeLevel = 1;
                inventoryAsset.InventoryList[i].GunClipSizeCapacityMax = 150;
                // Refilled from the maximum assigned on the line above, as in ResetAll.
                inventoryAsset.InventoryList[i].GunClipSizeCapacityCurrent = inventoryAsset.InventoryList[i].GunClipSizeCapacityMax;
                inventoryAsset.InventoryList[i].GunClipSizeCapacityIncrement = 25;
                inventoryAsset.InventoryList[i].GoldCoinsGunClipSizeCapacityToUpgrade = 250;
                // set ammo
                inventoryAsset.InventoryList[i].GunAmmoMax = 500;
                inventoryAsset.InventoryList[i].GunAmmoCurrent = inventoryAsset.InventoryList[i].GunAmmoMax;
                inventoryAsset.InventoryList[i].GunAmmoIncrement = 50;
                inventoryAsset.InventoryList[i].GoldCoinsGunAmmoToUpgrade = 350;
                // set states
                inventoryAsset.InventoryList[i].GunState = EGunState.GUN_STATE_EQUIPPED;
                inventoryAsset.InventoryList[i].Locked = false;
                inventoryAsset.InventoryList[i].IsPrimary = true;
            }
            else if (inventoryAsset.InventoryList[i].GunId == EGuns.GUN_THERMAL_PHASER)
            {
                // set damage
                inventoryAsset.InventoryList[i].GunDamageLevel = 1;
                inventoryAsset.InventoryList[i].GunDamageCurrent = 65;
                inventoryAsset.InventoryList[i].GunDamageIncrement = 1;
                inventoryAsset.InventoryList[i].GoldCoinsGunDamageToUpgrade = 950;
                // clip size 
                inventoryAsset.InventoryList[i].GunClipSizeLevel = 1;
                inventoryAsset.InventoryList[i].GunClipSizeCapacityMax = 150;
                inventoryAsset.InventoryList[i].GunClipSizeCapacityCurrent = inventoryAsset.InventoryList[i].GunClipSizeCapacityMax;
                inventoryAsset.InventoryList[i].GunClipSizeCapacityIncrement = 5;
                inventoryAsset.InventoryList[i].GoldCoinsGunClipSizeCapacityToUpgrade = 275;
                // set ammo
                inventoryAsset.InventoryList[i].GunAmmoMax = 400;
                inventoryAsset.InventoryList[i].GunAmmoCurrent = inventoryAsset.InventoryList[i].GunAmmoMax;
                inventoryAsset.InventoryList[i].GunAmmoIncrement = 50;
                inventoryAsset.InventoryList[i].GoldCoinsGunAmmoToUpgrade = 600;
                // set states
                inventoryAsset.InventoryList[i].GunState = EGunState.GUN_STATE_BUY;
                inventoryAsset.InventoryList[i].Locked = true;
                inventoryAsset.InventoryList[i].IsPrimary = false;
            }
            else if (inventoryAsset.InventoryList[i].GunId == EGuns.GUN_CAP_HUNTER_RIFLE)
            {
                // set states 
                inventoryAsset.InventoryList[i].GunState = EGunState.GUN_STATE_EQUIP;
                // Gets the equip state rather than the equipped state the zapper gets; its damage,
                // clip and ammo values stay as they were.
                inventoryAsset.InventoryList[i].Locked = false;
                inventoryAsset.InventoryList[i].IsPrimary = false;
            }
            else if (inventoryAsset.InventoryList[i].GunId == EGuns.GUN_BADBOY_1000)
            {
                // set states
                inventoryAsset.InventoryList[i].GunState = inventoryAsset.InventoryList[i].GunState;
                // Each field is assigned to itself, so GunState and Locked keep their current
                // values and only IsPrimary changes; the next four branches do the same.
                inventoryAsset.InventoryList[i].Locked = inventoryAsset.InventoryList[i].Locked;
                inventoryAsset.InventoryList[i].IsPrimary = false;
            }
            else if (inventoryAsset.InventoryList[i].GunId == EGuns.GUN_RAPIDSTRIKE_200)
            {
                // set states
                inventoryAsset.InventoryList[i].GunState = inventoryAsset.InventoryList[i].GunState;
                inventoryAsset.InventoryList[i].Locked = inventoryAsset.InventoryList[i].Locked;
                inventoryAsset.InventoryList[i].IsPrimary = false;
            }
            else if (inventoryAsset.InventoryList[i].GunId == EGuns.GUN_RECON_BLASTER)
            {
                // set states
                inventoryAsset.InventoryList[i].GunState = inventoryAsset.InventoryList[i].GunState;
                inventoryAsset.InventoryList[i].Locked = inventoryAsset.InventoryList[i].Locked;
                inventoryAsset.InventoryList[i].IsPrimary = false;
            }
            else if (inventoryAsset.InventoryList[i].GunId == EGuns.GUN_MEGA_STRIKER_ELITE)
            {
                // set states
                inventoryAsset.InventoryList[i].GunState = inventoryAsset.InventoryList[i].GunState;
                inventoryAsset.InventoryList[i].Locked = inventoryAsset.InventoryList[i].Locked;
                inventoryAsset.InventoryList[i].IsPrimary = false;
            }
            else if (inventoryAsset.InventoryList[i].GunId == EGuns.GUN_MEGA_SHOTGUN_XTREME)
            {
                // set states
                inventoryAsset.InventoryList[i].GunState = inventoryAsset.InventoryList[i].GunState;
                inventoryAsset.InventoryList[i].Locked = inventoryAsset.InventoryList[i].Locked;
                inventoryAsset.InventoryList[i].IsPrimary = false;
            }

            // Clears the secondary flag on every entry, as ResetAll does.
            inventoryAsset.InventoryList[i].IsSecondary = false;
        }
    }

  

} // class 
