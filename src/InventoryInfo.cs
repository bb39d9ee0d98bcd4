using System;
using UnityEngine;

/// <summary>
/// Asset holding every gun, in EGuns order (the manager casts an array position to EGuns).
/// </summary>
[Serializable]
public class InventoryInfo : ScriptableObject {

	public InventoryBase[] InventoryList;

}
