/*
 * Faces the target once at start, then circles it around the world up axis at speed degrees per
 * second.
 */
using UnityEngine;

public class CameraOrbit : MonoBehaviour {

	public Transform target;
	private Transform transformRef;
	public float speed = 1.0f;
	
	void Start() {
		transformRef = transform;
		transformRef.LookAt(target.position);
	}
	
	void Update() {
		transformRef.RotateAround(target.position, Vector3.up, Time.deltaTime * speed);
	}
}
