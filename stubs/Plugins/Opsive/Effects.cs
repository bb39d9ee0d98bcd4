// Stands in for Opsive Third Person Controller's Health, ObjectPool, ObjectManager, DecalManager and
// Explosion, as the game's Destructable uses them.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Opsive.ThirdPersonController
{
	public class Health : MonoBehaviour
	{
		public float maxHealth = 100f;
		float health;

		void Awake() { health = maxHealth; }

		/// <summary>Takes the damage; at zero it runs the object's "OnDeathDetails" event (force, position).</summary>
		public void Damage(float amount, Vector3 position, Vector3 force)
		{
			if (health <= 0f) return;
			health -= amount;
			if (health <= 0f) EventHandler.ExecuteEvent(gameObject, "OnDeathDetails", force, position);
		}
	}

	/// <summary>Spawning and returning pooled objects: here a plain copy and destroy.</summary>
	public static class ObjectPool
	{
		public static GameObject Spawn(GameObject original, Vector3 position, Quaternion rotation)
		{
			return (GameObject)Object.Instantiate(original, position, rotation);
		}

		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			return (GameObject)Object.Instantiate(original, position, rotation);
		}

		public static void Destroy(GameObject obj)
		{
			Object.Destroy(obj);
		}
	}

	/// <summary>Keeps spent objects that were not pooled, destroying the oldest beyond a limit.</summary>
	public static class ObjectManager
	{
		const int MaxObjects = 50;
		static readonly Queue<GameObject> objects = new Queue<GameObject>();

		public static void AddObject(GameObject obj)
		{
			objects.Enqueue(obj);
			while (objects.Count > MaxObjects) Object.Destroy(objects.Dequeue());
		}
	}

	/// <summary>Places decals, not on the Ignore Raycast (2) or UI (5) layers, destroying the oldest beyond a limit.</summary>
	public static class DecalManager
	{
		const int MaxDecals = 100;
		const int IgnoredLayers = (1 << 2) | (1 << 5);
		static readonly Queue<GameObject> decals = new Queue<GameObject>();

		public static bool CanAddDecal(int layer)
		{
			return (IgnoredLayers & (1 << layer)) == 0;
		}

		public static void Add(GameObject decal, Vector3 position, Quaternion rotation, Transform parent)
		{
			var go = ObjectPool.Instantiate(decal, position, rotation);
			if (parent != null) go.transform.SetParent(parent);
			decals.Enqueue(go);
			while (decals.Count > MaxDecals) Object.Destroy(decals.Dequeue());
		}
	}

	/// <summary>Damages every active object within the radius, through its damage event and its Health.</summary>
	public class Explosion : MonoBehaviour
	{
		public float radius = 5f;
		public float damageAmount = 100f;
		public float impactForce = 5f;
		public string damageEvent = "Damage";

		public void Explode()
		{
			Vector3 center = transform.position;
			foreach (var go in EngineHost.Objects.ToList()) {
				if (go == gameObject || !go.activeInHierarchy) continue;
				Vector3 offset = go.transform.position - center;
				if (offset.magnitude > radius) continue;
				Vector3 force = offset.normalized * impactForce;
				EventHandler.ExecuteEvent<float, Vector3, Vector3>(go, damageEvent, damageAmount, center, force);
				var health = go.GetComponent<Health>();
				if (health != null) health.Damage(damageAmount, go.transform.position, force);
			}
			ObjectPool.Destroy(gameObject);
		}
	}
}
