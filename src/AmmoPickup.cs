/*
 * Ammo crate that, when the player touches it while its prop is idle, plays a sound and particles,
 * calls the inventory's SetAmmoPickup, removes itself and asks the game controller to spawn
 * another.
 */
using UnityEngine;

public class AmmoPickup : MonoBehaviour {

	private GameController gameControllerRef;

	[SerializeField]
	private PropController propControllerRef;

	private Opsive.ThirdPersonController.Inventory inventoryRef;

	void Awake () {
		gameControllerRef = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();
		if(gameControllerRef == null) {
			Debug.LogError("Game Controller is NULL");
		}


		if(propControllerRef == null) {
			Debug.LogError("Prop Controller is NULL");
		}

		inventoryRef = GameObject.FindGameObjectWithTag("Player").GetComponent<Opsive.ThirdPersonController.Inventory>();
		if(inventoryRef == null) {
			Debug.Log("Inventory is NULL");
		}
		
	}

	void OnTriggerEnter(Collider _collider) {
		if(_collider.tag.Equals("Player")){
			// Touches in any other prop state are ignored and leave the pickup in place.
			if(propControllerRef.PropState == EPropState.PROP_STATE_IDLE) {
				if(PlayerPrefsPlus.Instance.GetBool(EKeys.KEY_SFX.ToString()))
					SoundManager.Instance.PlaySfxSound(EGameSfx.SOUND_SFX_AMMOPICKUP, 1.0f);

				gameControllerRef.particlePlayerRef.PlayAmmoPickupParticle();
				inventoryRef.SetAmmoPickup();
				Destroy(gameObject);
				// Destroy only takes effect after this frame's update, so this respawn request
				// still runs.
				gameControllerRef.InvokeSpawnAmmo(10f);
			}
		}
	}
}
