/*
 * Destroys its game object once the attached particle system's duration has elapsed, counted from
 * Start. Without a particle system it only logs and stays.
 */
using UnityEngine;
using System.Collections;

public class AutoDestroyParticles : MonoBehaviour {

	private ParticleSystem particleSystemRef;


	// Use this for initialization
	public void Start () {
	
		particleSystemRef = GetComponent<ParticleSystem>();
		if(particleSystemRef == null) {
			Debug.Log("Particle is NULL");
		}
		else {
			StartCoroutine("TrackParticle");
		}
	}

	IEnumerator TrackParticle() {
		yield return new WaitForSeconds(particleSystemRef.duration);
		Destroy(gameObject);
	}
}
