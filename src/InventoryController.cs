/*
 * Drives the gun inventory screen. Start loads the gun list and the saved gold and candy totals,
 * then shows the primary gun; the arrow handlers step through the guns with wraparound.
 * SetCurrentGun is the one redraw path: it fills every label, enables the three upgrade buttons
 * only for unlocked guns, and records a GunState that BuyOrEquipClicked later reads to choose
 * between buying and equipping. The upgrade and purchase handlers check the stored total, deduct
 * it, save it, change the gun's stats and redraw. When funds fall short they show the message
 * canvas, whose Yes and No handlers either open the purchase scene or just close it.
 */
using UnityEngine;
using UnityEngine.UI;


public class InventoryController : MonoBehaviour
{
	/// <summary>
	/// Indexed by gun number: the same index is cast to EGuns when a gun is equipped, and the
	/// arrows keep it below EGuns.TOTAL_GUNS.
	/// </summary>
	InventoryBase[] InventoryList;

	[SerializeField]
	private Text gunName;

	[SerializeField]
	private Text gunPrice;

	[SerializeField]
	private Image currencySprite;
	
	[SerializeField]
	private Image gunImage;

	[SerializeField]
	private Text gunDamageCurrent;
	
	[SerializeField]
	private Text gunDamageUpgrade;

	[SerializeField]
	private Text gunDamageCoins;

	[SerializeField]
	private Text gunClipSizeCapacityMax;
	
	[SerializeField]
	private Text gunClipSizeCapacityUpgrade;

	[SerializeField]
	private Text gunClipSizeCoins;

	[SerializeField]
	private Text gunAmmoCurrent;

	[SerializeField]
	private Text gunAmmoUpgrade;

	[SerializeField]
	private Text gunAmmoCoins;

	[SerializeField]
	private Text totalGoldCoins;

	[SerializeField]
	private Text totalCandy;

	[SerializeField]
	private Button BuyOrEquipRef;
	/// <summary>
	/// Not set in the inspector; Start finds it as the child named TextBuyOrEquip under the
	/// buy/equip button.
	/// </summary>
	private Text textBuyOrEquip;

	[SerializeField]
	private GameObject canvasMessage;

	[SerializeField]
	private GameObject canvasMid;

	/// <summary>
	/// Order matters: entries 0, 1 and 2 mark where the floating text appears for the damage, clip
	/// size and ammo upgrades. ActivateButtons toggles all entries together.
	/// </summary>
	[SerializeField]
	private Button[] Buttons;
	
	[SerializeField]
	private Text anyMessage;

	/// <summary>
	/// Index of the gun on screen; every handler reads and changes the stats at this index.
	/// </summary>
	private int currGunIndex;

	/// <summary>
	/// Each missing reference is only logged and setup carries on. The currency labels show the
	/// saved values as strings.
	/// </summary>
	void Start()
	{
		GameManager.Instance.StartGameMusic();

		InventoryList = GameManager.Instance.InventoryManagerRef.GetAllInventoryListInfo();

		//Null checks//
		if (InventoryList == null)
		{
			Debug.Log("Inventory List is NULL");
		}

		if (totalGoldCoins == null)
		{
			Debug.Log("Text is NULL");
		}
		else
		{
			// Shown as the stored string, while the upgrade and buy handlers read and write the
			// same key as an int.
			totalGoldCoins.text = PlayerPrefsPlus.Instance.GetString(EKeys.KEY_TOTAL_GOLDCOIN.ToString());	
		}

		if (totalCandy == null)
		{
			Debug.Log("Text is NULL");
		}
		else
		{
			totalCandy.text = PlayerPrefsPlus.Instance.GetString(EKeys.KEY_TOTAL_CANDY.ToString());	
		}

		if (BuyOrEquipRef == null)
		{
			Debug.Log("Button is NULL");
		}
		else
		{
			textBuyOrEquip = BuyOrEquipRef.transform.FindChild("TextBuyOrEquip").GetComponent<Text>();
			if (textBuyOrEquip == null)
			{
				Debug.Log("Text is NULL");
			}
		}

		if (canvasMid == null)
		{
			Debug.Log("Canvas is NULL");
		}

		if (Buttons.Length <= 0)
		{
			Debug.Log("Buttons is NULL");
		}
		////------------////

		currGunIndex = (int)GameManager.Instance.PrimaryGunId;
		// The starting index comes from the primary gun id, so the screen opens on the equipped
		// gun.
		SetCurrentGun(currGunIndex);
	}

	/// <summary>
	/// Redraws every label for the gun at _gunIndex and sets its GunState. Callers run it after any
	/// change so that labels, interactable flags and GunState stay in step.
	/// </summary>
	private void SetCurrentGun(int _gunIndex)
	{
		gunName.text = I2.Loc.ScriptLocalization.Get(InventoryList[_gunIndex].GunName);
		gunImage.sprite = InventoryList[_gunIndex].GunSprite;

		// Locked guns show a price with their currency icon. Unlocked guns hide the icon by
		// tinting it clear rather than disabling the Image.
		if (InventoryList[_gunIndex].Locked)
		{
			anyMessage.text = string.Empty;
			currencySprite.color = Color.white;
			currencySprite.sprite = InventoryList[_gunIndex].GunCurrencyImage;
			gunPrice.text = "Buy For " + InventoryList[_gunIndex].GunPrice.ToString();
		}
		else
		{
			currencySprite.color = Color.clear;

			// The unlocked torpedo launcher and thermal phaser show a fixed note in place of a
			// price; other unlocked guns show neither.
			if (InventoryList[_gunIndex].GunId == EGuns.GUN_TORPEDOLAUNCHER)
			{
				gunPrice.text = string.Empty;
				anyMessage.text = "Special For Alien World";
			}
			else if (InventoryList[_gunIndex].GunId == EGuns.GUN_THERMAL_PHASER)
			{
				gunPrice.text = string.Empty;
				anyMessage.text = "Special For Alien World";
			}
			else
			{
				anyMessage.text = string.Empty;
				gunPrice.text = string.Empty;
			}
		}

		gunDamageCurrent.text = InventoryList[_gunIndex].GunDamageCurrent.ToString();
		gunDamageUpgrade.text = "+" + InventoryList[_gunIndex].GunDamageIncrement.ToString();
		gunDamageCoins.text	= InventoryList[_gunIndex].GoldCoinsGunDamageToUpgrade.ToString();

		gunClipSizeCapacityMax.text = InventoryList[_gunIndex].GunClipSizeCapacityMax.ToString();
		gunClipSizeCapacityUpgrade.text = "+" + InventoryList[_gunIndex].GunClipSizeCapacityIncrement.ToString();
		gunClipSizeCoins.text = InventoryList[_gunIndex].GoldCoinsGunClipSizeCapacityToUpgrade.ToString();

		gunAmmoCurrent.text	= InventoryList[_gunIndex].GunAmmoCurrent.ToString();
		gunAmmoUpgrade.text = "+" + InventoryList[_gunIndex].GunAmmoIncrement.ToString();
		gunAmmoCoins.text = InventoryList[_gunIndex].GoldCoinsGunAmmoToUpgrade.ToString();

		// Upgrades apply only to owned guns, so a locked gun makes all upgrade buttons
		// non-interactable.
		ActivateButtons(!InventoryList[_gunIndex].Locked);

		// Primary is checked first, so a primary gun shows Equipped with the button disabled even
		// if Locked is set. The GunState written in these branches is what BuyOrEquipClicked
		// branches on.
		if (InventoryList[_gunIndex].IsPrimary)
		{
			BuyOrEquipRef.interactable = false;
			textBuyOrEquip.text	= I2.Loc.ScriptLocalization.Get("equipped");
			InventoryList[_gunIndex].GunState = EGunState.GUN_STATE_EQUIPPED;
		}
		else if (InventoryList[_gunIndex].Locked)
		{
			BuyOrEquipRef.interactable = true;
			textBuyOrEquip.text = I2.Loc.ScriptLocalization.Get("buy");
			InventoryList[_gunIndex].GunState = EGunState.GUN_STATE_BUY;
		}
		else
		{

			BuyOrEquipRef.interactable = true;
			textBuyOrEquip.text	= I2.Loc.ScriptLocalization.Get("equip");
			InventoryList[_gunIndex].GunState = EGunState.GUN_STATE_EQUIP;
		}
	}

	private void ActivateButtons(bool _val)
	{
		for(int i = 0; i < Buttons.Length; i ++)
		{
			Buttons[i].interactable = _val;
		}
	}

	/////////// Arrows UI ///////////
	public void LeftArrowPressed()
	{
		if (PlayerPrefsPlus.Instance.GetBool(EKeys.KEY_SFX.ToString()))
		{
			SoundManager.Instance.PlaySfxSound(EGameSfx.SOUND_SFX_CLICK);
		}		
		
		// Wraps around: from index 0 the left arrow goes to TOTAL_GUNS - 1.
		currGunIndex --;
		if (currGunIndex < 0)
		{
			currGunIndex = (int)EGuns.TOTAL_GUNS - 1; 
		}
		SetCurrentGun(currGunIndex);
	}	

	public void RightArrowPressed()
	{
		if (PlayerPrefsPlus.Instance.GetBool(EKeys.KEY_SFX.ToString()))
		{
			SoundManager.Instance.PlaySfxSound(EGameSfx.SOUND_SFX_CLICK);
		}		
		
		// Wraps around: past the last gun the right arrow returns to index 0.
		currGunIndex ++;
		if (currGunIndex >= (int)EGuns.TOTAL_GUNS)
		{
			currGunIndex = 0; 
		}
		SetCurrentGun(currGunIndex);
	}
	//--------------------------//



	/////////// Upgrade UI ///////////
	public void DamageUpgradeClicked()
	{
		// The check uses the saved gold total, not the label. The label and the saved value are
		// updated together below so they stay equal.
		int totalGold = PlayerPrefsPlus.Instance.GetInt(EKeys.KEY_TOTAL_GOLDCOIN.ToString());

		if (InventoryList[currGunIndex].GoldCoinsGunDamageToUpgrade <= totalGold)
		{
			if (PlayerPrefsPlus.Instance.GetBool(EKeys.KEY_SFX.ToString()))
			{
				SoundManager.Instance.PlaySfxSound(EGameSfx.SOUND_SFX_UPGRADECOIN);
			}		
			
			totalGold -= InventoryList[currGunIndex].GoldCoinsGunDamageToUpgrade;

			//Save the new total coins left.
			totalGoldCoins.text = totalGold.ToString();
			PlayerPrefsPlus.Instance.SetInt(EKeys.KEY_TOTAL_GOLDCOIN.ToString(), totalGold);
		
			//Modify the current Gun Stats.
			InventoryList[currGunIndex].GunDamageLevel ++;
			InventoryList[currGunIndex].GunDamageCurrent += InventoryList[currGunIndex].GunDamageIncrement;
			// The next cost grows by sqrt(level * 5) * 5, truncated to int. For example, with the
			// level now 1 and a cost of 10, sqrt(5) * 5 ≈ 11.18, so the new cost is 21.
			InventoryList[currGunIndex].GoldCoinsGunDamageToUpgrade = (int)(Mathf.Sqrt(InventoryList[currGunIndex].GunDamageLevel * 5) * 5 + InventoryList[currGunIndex].GoldCoinsGunDamageToUpgrade);
			
			// Redraws before the floating text is spawned so the labels already show the new stats
			// and cost.
			SetCurrentGun(currGunIndex);
		
			//Spawn TextUpgrade.
			GameObject textUpgrade = Instantiate(Resources.Load("TextUpgrade")) as GameObject;
			textUpgrade.transform.SetParent(canvasMid.transform);
			textUpgrade.transform.localScale = new Vector3(1, 1, 1);	
			textUpgrade.transform.position = Buttons[0].transform.position;
			textUpgrade.GetComponent<Text>().text = "+" + InventoryList[currGunIndex].GunDamageIncrement.ToString();
		}
		else
		{
			//Show Message Popup.
			canvasMessage.SetActive(true);
		}
	}

	public void ClipSizeUpgradeClicked()
	{
		int totalGold = PlayerPrefsPlus.Instance.GetInt(EKeys.KEY_TOTAL_GOLDCOIN.ToString());

		if (InventoryList[currGunIndex].GoldCoinsGunClipSizeCapacityToUpgrade <= totalGold)
		{
			if (PlayerPrefsPlus.Instance.GetBool(EKeys.KEY_SFX.ToString()))
			{
				SoundManager.Instance.PlaySfxSound(EGameSfx.SOUND_SFX_UPGRADECOIN);
			}		

			totalGold -= InventoryList[currGunIndex].GoldCoinsGunClipSizeCapacityToUpgrade;

			//Save the new total coins left.
			totalGoldCoins.text = totalGold.ToString();
			PlayerPrefsPlus.Instance.SetInt(EKeys.KEY_TOTAL_GOLDCOIN.ToString(), totalGold);
		
			//Modify the current Gun Stats.
			InventoryList[currGunIndex].GunClipSizeLevel ++;
			InventoryList[currGunIndex].GunClipSizeCapacityMax += InventoryList[currGunIndex].GunClipSizeCapacityIncrement;
			// Same growth rule with a factor of 2. For example, level 1 and cost 10 give sqrt(2) *
			// 2 ≈ 2.83, so the new cost is 12.
			InventoryList[currGunIndex].GoldCoinsGunClipSizeCapacityToUpgrade = (int)(Mathf.Sqrt(InventoryList[currGunIndex].GunClipSizeLevel * 2) * 2 + InventoryList[currGunIndex].GoldCoinsGunClipSizeCapacityToUpgrade);
			
			SetCurrentGun(currGunIndex);
		
			//Spawn TextUpgrade.
			GameObject textUpgrade = Instantiate(Resources.Load("TextUpgrade")) as GameObject;
			textUpgrade.transform.SetParent(canvasMid.transform);
			textUpgrade.transform.localScale = new Vector3(1, 1, 1);	
			textUpgrade.transform.position = Buttons[1].transform.position;
			textUpgrade.GetComponent<Text>().text = "+" + InventoryList[currGunIndex].GunClipSizeCapacityIncrement.ToString();
		}
		else
		{
			//Show Message Popup.
			canvasMessage.SetActive(true);
		}
	}

	/// <summary>
	/// Unlike the other two upgrades, this one changes no level or cost, so each ammo purchase
	/// costs the same.
	/// </summary>
	public void AmmoUpgradeClicked()
	{	
		int totalGold = PlayerPrefsPlus.Instance.GetInt(EKeys.KEY_TOTAL_GOLDCOIN.ToString());

		if (InventoryList[currGunIndex].GoldCoinsGunAmmoToUpgrade <= totalGold)
		{
			if (PlayerPrefsPlus.Instance.GetBool(EKeys.KEY_SFX.ToString()))
			{
				SoundManager.Instance.PlaySfxSound(EGameSfx.SOUND_SFX_UPGRADECOIN);
			}		

			totalGold -= InventoryList[currGunIndex].GoldCoinsGunAmmoToUpgrade;

			//Save the new total coins left.
			totalGoldCoins.text = totalGold.ToString();
			PlayerPrefsPlus.Instance.SetInt(EKeys.KEY_TOTAL_GOLDCOIN.ToString(), totalGold);
		
			//Modify the current Gun Stats.
			InventoryList[currGunIndex].GunAmmoCurrent += InventoryList[currGunIndex].GunAmmoIncrement;
			// Ammo can pass its max, and the max is then raised to match. For example, current 30
			// plus 10 over a max of 35 makes both 40.
			if (InventoryList[currGunIndex].GunAmmoCurrent > InventoryList[currGunIndex].GunAmmoMax)
			{
				InventoryList[currGunIndex].GunAmmoMax = InventoryList[currGunIndex].GunAmmoCurrent;
			}
				
			SetCurrentGun(currGunIndex);

			//Spawn TextUpgrade.
			GameObject textUpgrade = Instantiate(Resources.Load("TextUpgrade")) as GameObject;
			textUpgrade.transform.SetParent(canvasMid.transform);
			textUpgrade.transform.localScale = new Vector3(1, 1, 1);	
			textUpgrade.transform.position = Buttons[2].transform.position;
			textUpgrade.GetComponent<Text>().text = "+" + InventoryList[currGunIndex].GunAmmoIncrement.ToString();
		}
		else
		{
			//Show Message Popup.
			canvasMessage.SetActive(true);
		}
	}	
	//--------------------------//



	/////////// BUY / EQUIP UI ///////////
	public void BuyOrEquipClicked()
	{
		// Acts only while the button's GameObject is active. The GunState read next is whatever
		// SetCurrentGun last wrote for this gun.
		if (BuyOrEquipRef.IsActive())
		{
			if (InventoryList[currGunIndex].GunState == EGunState.GUN_STATE_BUY)
			{
				// If the currency type is neither gold nor candy, the balance stays 0, so only a
				// price of 0 or less passes the check.
				int totalCoinsOrCandy = 0;

				if (InventoryList[currGunIndex].currencyType == ECurrencyType.CURRENCY_TYPE_GOLDCOIN)
				{
					totalCoinsOrCandy = PlayerPrefsPlus.Instance.GetInt(EKeys.KEY_TOTAL_GOLDCOIN.ToString());
				}
				else if (InventoryList[currGunIndex].currencyType == ECurrencyType.CURRENCY_TYPE_CANDY)
				{
					totalCoinsOrCandy = PlayerPrefsPlus.Instance.GetInt(EKeys.KEY_TOTAL_CANDY.ToString());
				}

				if (InventoryList[currGunIndex].GunPrice <= totalCoinsOrCandy)
				{
					if (PlayerPrefsPlus.Instance.GetBool(EKeys.KEY_SFX.ToString()))
					{
						SoundManager.Instance.PlaySfxSound(EGameSfx.SOUND_SFX_INAPPBUY);
					}		
					
					totalCoinsOrCandy -= InventoryList[currGunIndex].GunPrice;
					
					// The remainder is written back under the same currency key it was read from,
					// and that label is updated.
					if (InventoryList[currGunIndex].currencyType == ECurrencyType.CURRENCY_TYPE_GOLDCOIN)
					{
						//Save the new total coins left.
						totalGoldCoins.text = totalCoinsOrCandy.ToString();
						PlayerPrefsPlus.Instance.SetInt(EKeys.KEY_TOTAL_GOLDCOIN.ToString(), totalCoinsOrCandy);
					}
					else if (InventoryList[currGunIndex].currencyType == ECurrencyType.CURRENCY_TYPE_CANDY)
					{
						//Save the new total coins left.
						totalCandy.text = totalCoinsOrCandy.ToString();
						PlayerPrefsPlus.Instance.SetInt(EKeys.KEY_TOTAL_CANDY.ToString(), totalCoinsOrCandy);
					}
					
					//Modify the current Gun Stats.
					InventoryList[currGunIndex].Locked = false;
					SetCurrentGun(currGunIndex);
				}
				else
				{
					if (PlayerPrefsPlus.Instance.GetBool(EKeys.KEY_SFX.ToString()))
					{
						SoundManager.Instance.PlaySfxSound(EGameSfx.SOUND_SFX_CLICK);
					}					

					//Show Message Popup.
					canvasMessage.SetActive(true);
				}
			}
			else if (InventoryList[currGunIndex].GunState == EGunState.GUN_STATE_EQUIP && InventoryList[currGunIndex].IsPrimary == false)
			{
				if (PlayerPrefsPlus.Instance.GetBool(EKeys.KEY_SFX.ToString()))
				{
					SoundManager.Instance.PlaySfxSound(EGameSfx.SOUND_SFX_GUNEQUIP);
				}			

				//Send Gun to GameManager.
				GameManager.Instance.PrimaryGunId = (EGuns)currGunIndex;
				SetCurrentGun(currGunIndex);
			}
		}
	}	
	//--------------------------//



	/////////// BUY POPUP ///////////
	public void NoFundsYesClicked()
	{
		// Hides the popup before the fader starts loading the purchase scene.
		if (PlayerPrefsPlus.Instance.GetBool(EKeys.KEY_SFX.ToString()))
		{
			SoundManager.Instance.PlaySfxSound(EGameSfx.SOUND_SFX_CLICK);
		}		

		//Hide Message Popup.
		canvasMessage.SetActive(false);
		
		//Open Buy Shop Scene.
		Fader.Instance.FadeAndLoad((int)EScenes.SCENE_INAPP, false);
	}

	/// <summary>
	/// Only closes the insufficient-funds popup; the screen and the current gun stay as they were.
	/// </summary>
	public void NoFundsNoClicked()
	{
		if (PlayerPrefsPlus.Instance.GetBool(EKeys.KEY_SFX.ToString()))
		{
			SoundManager.Instance.PlaySfxSound(EGameSfx.SOUND_SFX_CLICK);
		}		

		//Hide Message Popup.
		canvasMessage.SetActive(false);
	}
	//--------------------------//



	/////////// MAIN MENU ///////////
	public void BackClicked()
	{
		// Returns to the main menu through the fader; this handler changes no gun or currency
		// values.
		if (PlayerPrefsPlus.Instance.GetBool(EKeys.KEY_SFX.ToString()))
		{
			SoundManager.Instance.PlaySfxSound(EGameSfx.SOUND_SFX_CLICK);
		}		
		
		//Open MenuMain.
		Fader.Instance.FadeAndLoad((int)EScenes.SCENE_MAINMENU, false);
	}	
	//--------------------------//	
}
