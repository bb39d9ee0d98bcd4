/*
 * Rotates the object steadily by rotSpeed degrees per second per axis.
 */
using UnityEngine;

[AddComponentMenu("ControlFreak-Demos-CS/SimpleRotatorCS")]
public class SimpleRotatorCS : MonoBehaviour {
	public Vector3 rotSpeed = new Vector3(0f, 90f, 0f);
	Quaternion initialRot;
	Vector3 curRot;

	void Start() {
		initialRot = transform.localRotation;
	}

	void Update() {
		curRot += rotSpeed * Time.deltaTime;
		// Accumulated angles act relative to the starting rotation.
		transform.localRotation = Quaternion.Euler(curRot) * initialRot;
	}
}
