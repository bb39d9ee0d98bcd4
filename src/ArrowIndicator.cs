/*
 * Turns this object every frame so that its forward axis points at targetDestination.
 */
using UnityEngine;

public class ArrowIndicator : MonoBehaviour {

	[SerializeField]
	public Transform targetDestination;

	private Transform transformRef;

	// Use this for initialization
	void Start () {
		transformRef = transform;
	}

	void Update() {
		transformRef.LookAt(targetDestination);
	}
}
