/*
 * Puts the particle renderer on the Default sorting layer, order 1, at start.
 */
using UnityEngine;

public class ParticleSorting : MonoBehaviour 
{

	[SerializeField] private ParticleSystem particleSystem;

	void Start () 
	{
		particleSystem.renderer.sortingLayerName = "Default";
		particleSystem.renderer.sortingOrder = 1;
	}
}
