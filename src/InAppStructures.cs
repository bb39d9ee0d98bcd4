/*
 * Data for in-app products: a ScriptableObject asset holds an array of entries, each with a
 * currency, product id, price, buy count, consumable flag and per-platform purchase ids.
 */
using System;
using UnityEngine;

[Serializable]
public class InAppInfo : ScriptableObject
{
    public InAppBase[] InAppList;

   
}

[Serializable]
public class InAppBase
{
    public ECurrencyType currencyType;
    public EInAppProductId productId;
    public float price;
    public int productBuyCount;
    [SerializeField]
    private bool _isAvailable;
    public bool isConsumable;

    /// <summary>
    /// Availability is stored in PlayerPrefsPlus under the product id's enum name followed by
    /// "Available". The getter reloads it on every read, so the serialized field only mirrors the
    /// last value read or written.
    /// </summary>
    public bool isAvailable {
        get
        {
            string temp = productId.ToString() + "Available";
            _isAvailable = PlayerPrefsPlus.Instance.GetBool(temp);
            return _isAvailable;
        }
        set {
            string temp = productId.ToString() + "Available";
            PlayerPrefsPlus.Instance.SetBool(temp, value);
            _isAvailable = value;
        }
    }

    //Android IDs
    public string androidPurchaseId;
    public string androidpurchaseIdPro;

    //IOS IDs
    public string IOSPurchaseId;
    public string IOSPurchaseIdPro;
}
