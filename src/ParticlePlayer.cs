/*
 * Holds four inspector-assigned particle systems and gives one method to play each. HealthPickup
 * and PlayerExperience reach these methods through their references.
 */
using UnityEngine;

public class ParticlePlayer : MonoBehaviour
{

    [SerializeField]
    ParticleSystem spawnParticle;
    [SerializeField]
    ParticleSystem levelupParticle;
    [SerializeField]
    ParticleSystem ammoPickupParticle;
    [SerializeField]
    ParticleSystem healthPickupParticle;

    void Start()
    {
        // Missing systems are only logged here; the Play methods use the fields directly without a
        // check.
        if (spawnParticle == null)
        {
            Debug.Log("Particle is NULL");
        }
        if (levelupParticle == null)
        {
            Debug.Log("Particle is NULL");
        }
        if (ammoPickupParticle == null)
        {
            Debug.Log("Particle is NULL");
        }
        if (healthPickupParticle == null)
        {
            Debug.Log("Particle is NULL");
        }
    }

    public void PlaySpawnParticle()
    {
        spawnParticle.Play();
    }

    public void PlayLevelupParticle()
    {
        levelupParticle.Play();
    }

    public void PlayAmmoPickupParticle()
    {
        ammoPickupParticle.Play();
    }

    public void PlayHealthPickupParticle()
    {
        healthPickupParticle.Play();
    }
}
