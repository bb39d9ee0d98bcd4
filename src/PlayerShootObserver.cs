/*
 * Turns the gun's muzzle light and shot particles on and off together: EnableEffects lights and
 * plays them, and DisableEffects reverses both. Start only logs references that are unassigned.
 */
using UnityEngine;

public class PlayerShootObserver : MonoBehaviour
{
    [SerializeField]
    private ParticleSystem gunShootParticles;
    [SerializeField]
    private Light gunShootLight;

    // Use this for initialization
    void Start()
    {
        if (gunShootParticles == null)
        {
            Debug.Log("GunShoot Particles is NULL");
        }
        if (gunShootLight == null)
        {
            Debug.Log("GunShoot Light is NULL");
            return;
        }
    }

	public void EnableEffects()
	{
		gunShootLight.enabled = true;
		gunShootParticles.Play();
	}

	public void DisableEffects()
	{
		gunShootLight.enabled = false;
		gunShootParticles.Stop();
	}
}
