/*
 * Projectile that removes itself on any trigger contact or after living maxLifetime seconds.
 */
using UnityEngine;

[AddComponentMenu("ControlFreak-Demos-CS/BulletCS")]
public class BulletCS : MonoBehaviour {
	GunCS gun;
	float lifetime;
	public float maxLifetime = 5.0f;


	public void Init(GunCS gun) {
		this.gun = gun;
		lifetime = 0f;
	}

	void FixedUpdate() {
		// Inside FixedUpdate, Time.deltaTime returns the fixed timestep.
		if ((lifetime += Time.deltaTime) > maxLifetime) {
			Destroy(gameObject);
		}
	}

	void OnTriggerEnter(Collider objectHit) {
		if (gun != null) {
		}
		Destroy(gameObject);
	}
}
