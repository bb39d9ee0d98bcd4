// Stands in for Opsive Third Person Controller's Inventory and InventoryHandler on the player: the equipped
// gun, its loaded and spare ammo (sized from the game's gun stats), the ammo pickup refill, and firing the
// gun's projectile at a target, with the scene's fire events. InventoryHandler is an Inventory, so the player
// needs only that component.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace Opsive.ThirdPersonController
{
	public class Inventory : MonoBehaviour
	{
		protected EGuns equippedGun = EGuns.GUN_COSMIC_ZAPPER;
		readonly Dictionary<EGuns, int[]> ammo = new Dictionary<EGuns, int[]>();   // gun -> { loaded, spare }

		// Clip size and spare ammo of a gun, from the game's gun stats.
		static int[] FullAmmo(EGuns gun)
		{
			var list = GameManager.Instance.InventoryManagerRef.GetAllInventoryListInfo();
			int i = (int)gun;
			return i < list.Length ? new[] { list[i].GunClipSizeCapacityMax, list[i].GunAmmoCurrent } : new[] { 0, 0 };
		}

		int[] Ammo()
		{
			int[] a;
			if (!ammo.TryGetValue(equippedGun, out a)) ammo[equippedGun] = a = FullAmmo(equippedGun);
			return a;
		}

		/// <summary>Refills the equipped gun: a full clip and all its spare ammo.</summary>
		public void SetAmmoPickup()
		{
			ammo[equippedGun] = FullAmmo(equippedGun);
		}

		/// <summary>Takes one round, reloading from the spare ammo when the clip is empty.</summary>
		protected bool UseAmmo()
		{
			int[] a = Ammo();
			if (a[0] <= 0) {
				int clip = FullAmmo(equippedGun)[0];
				a[0] = Mathf.Min(clip, a[1]);
				a[1] -= a[0];
			}
			if (a[0] <= 0) return false;
			a[0]--;
			return true;
		}
	}

	public class InventoryHandler : Inventory
	{
		public GameObject projectile;   // the prefab the equipped gun fires
		public UnityEvent onFire = new UnityEvent();       // the scene's fire event, as each shot leaves
		public UnityEvent onFireDone = new UnityEvent();   // and its end, fireEffectTime later
		public float fireEffectTime = 0.25f;
		bool allowInput = true;

		void Awake()
		{
			EventHandler.RegisterEvent<bool>(gameObject, "OnAllowGameplayInput", OnAllowGameplayInput);
		}

		void OnDestroy()
		{
			EventHandler.UnregisterEvent<bool>(gameObject, "OnAllowGameplayInput", OnAllowGameplayInput);
		}

		void OnAllowGameplayInput(bool allow) { allowInput = allow; }

		public void EquipGun(EGuns gun)
		{
			equippedGun = gun;
		}

		/// <summary>Fires one projectile of the equipped gun at the target, if input is allowed and a round is left.</summary>
		public void Fire(Transform target)
		{
			if (!allowInput || target == null || projectile == null || !UseAmmo()) return;
			Vector3 from = transform.position;
			Vector3 dir = target.position - from;
			var shot = ObjectPool.Spawn(projectile, from, dir.sqrMagnitude > 0f ? Quaternion.LookRotation(dir) : transform.rotation);
			shot.GetComponent<Projectile>().target = target;
			onFire.Invoke();
			CancelInvoke("FireDone");
			Invoke("FireDone", fireEffectTime);
		}

		void FireDone() { onFireDone.Invoke(); }
	}

	/// <summary>Flies toward its target at speed and collides with it on arrival.</summary>
	public class Projectile : Destructable
	{
		public float speed = 100f;
		internal Transform target;

		void Update()
		{
			if (target == null || !target.gameObject.activeInHierarchy) {
				ObjectPool.Destroy(gameObject);
				enabled = false;
				return;
			}
			Vector3 to = target.position - m_Transform.position;
			float step = speed * Time.deltaTime;
			if (to.magnitude <= step) {
				m_Transform.position = target.position;
				Collide(target, target.position, to.sqrMagnitude > 0f ? -to.normalized : -m_Transform.forward, true);
			} else {
				m_Transform.position += to.normalized * step;
			}
		}
	}
}
