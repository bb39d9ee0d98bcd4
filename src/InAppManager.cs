using UnityEngine;
using I2.Loc;
using Billing;

/// <summary>
/// Scene-surviving singleton that buys and restores the InAppInfo products through the app store
/// and credits them; the shop screen registers itself here for the spinner, messages and totals.
/// </summary>
public class InAppManager : MonoBehaviour {

	private static InAppManager _instance;

	public InAppInfo inAppAsset;

	[HideInInspector]
	public SplashController SplashControllerRef;
	[HideInInspector]
	public InAppController InAppControllerRef;

	void Awake() {
		if(Instance == null) {
			DontDestroyOnLoad(gameObject);
			Instance = this;
		}
		else if(Instance != this) {
			Destroy(gameObject);
		}
	}

	public static InAppManager Instance {
		get {
			return _instance;
		}
		private set {
			_instance = value;
		}
	}

	/// <summary>
	/// _index is the position in inAppAsset.InAppList; the store answers through the callback.
	/// </summary>
	public void PurchaseProduct(int _index) {
		InAppBase product = inAppAsset.InAppList[_index];
		InAppControllerRef.SetSpinner(true);
		AppStore.Purchase(product.androidPurchaseId, (bool _paid, string _answer) => {
			InAppControllerRef.SetSpinner(false);
			if(_paid) {
				CreditProduct(product);
				InAppControllerRef.UpdateGoods();
			}
			InAppControllerRef.SetMessage(true, ScriptLocalization.Get(_paid ? "purchasesuccess" : "purchasefailed"));
		});
	}

	/// <summary>
	/// Credits again every non-consumable the store reports as owned.
	/// </summary>
	public void RestorePurchase() {
		InAppControllerRef.SetSpinner(true);
		AppStore.Restore((bool _done, string[] _owned) => {
			InAppControllerRef.SetSpinner(false);
			if(_done) {
				for(int i = 0; i < inAppAsset.InAppList.Length; i++) {
					InAppBase product = inAppAsset.InAppList[i];
					if(!product.isConsumable && System.Array.IndexOf(_owned, product.androidPurchaseId) >= 0)
						CreditProduct(product);
				}
				InAppControllerRef.UpdateGoods();
			}
			InAppControllerRef.SetMessage(true, ScriptLocalization.Get(_done ? "restoresuccess" : "restorefailed"));
		});
	}

	/// <summary>
	/// Coin and candy packs add productBuyCount to the saved total; a non-consumable is marked
	/// available (owned) under its productId.
	/// </summary>
	private void CreditProduct(InAppBase _product) {
		if(_product.currencyType == ECurrencyType.CURRENCY_TYPE_GOLDCOIN) {
			AddGoods(EKeys.KEY_TOTAL_GOLDCOIN, _product.productBuyCount);
		}
		else if(_product.currencyType == ECurrencyType.CURRENCY_TYPE_CANDY) {
			AddGoods(EKeys.KEY_TOTAL_CANDY, _product.productBuyCount);
		}
		else if(_product.productId == EInAppProductId.INAPP_NOADS) {
			PlayerPrefsPlus.Instance.SetBool(EKeys.KEY_SHOW_ADS.ToString(), false);
		}
		else if(_product.productId == EInAppProductId.INAPP_UNLOCKALLGUNS) {
			GameManager.Instance.InventoryManagerRef.UnlockAllGuns();
		}

		if(!_product.isConsumable)
			_product.isAvailable = true;
	}

	private void AddGoods(EKeys _key, int _amount) {
		int total = PlayerPrefsPlus.Instance.GetInt(_key.ToString()) + _amount;
		PlayerPrefsPlus.Instance.SetInt(_key.ToString(), total);
	}
}
