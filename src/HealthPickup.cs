/*
 * A health pickup that reacts when the player enters its trigger while its prop is idle. It then
 * plays the pickup sound (when SFX is enabled) and particle, heals the player and destroys itself.
 * Awake finds the game controller and the player's health by tag, which replaces any player health
 * set in the inspector.
 */
using UnityEngine;
using System;

public class HealthPickup : MonoBehaviour
{
    private GameController gameControllerRef;
    [SerializeField]
    private PropController propControllerRef;
    [SerializeField]
    private PlayerHealth playerHealthRef;
    
    
    void Awake()
    {
        gameControllerRef = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();

        if (gameControllerRef == null)
            Debug.LogError("Game Controller is NULL");

        if (propControllerRef == null)
            Debug.LogError("Prop Controller is NULL");

        playerHealthRef = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerHealth>();
        if (playerHealthRef == null)
            Debug.LogError("Player Health is NULL");
    }

    void OnTriggerEnter(Collider _collider)
    {
        if (_collider.tag.Equals("Player"))
        {

            // In any other prop state the trigger is ignored and the pickup stays in the scene.
            if (propControllerRef.PropState == EPropState.PROP_STATE_IDLE)
            {
                if (PlayerPrefsPlus.Instance.GetBool(EKeys.KEY_SFX.ToString()))
                    SoundManager.Instance.PlaySfxSound(EGameSfx.SOUND_SFX_HEALTHPICKUP, 1.0f);

                gameControllerRef.particlePlayerRef.PlayHealthPickupParticle();
                playerHealthRef.GotHealthPortion(50f);
                // Removing the pickup after healing keeps a later trigger entry from healing
                // again.
                Destroy(gameObject);
                
            }

        }
    }
}
