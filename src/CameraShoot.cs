/*
 * While Fire1 is held, eases the main camera's field of view toward zoomFov, and otherwise back to
 * 60. Each frame covers a share of the gap set by speed times frame time.
 */
using UnityEngine;

public class CameraShoot : MonoBehaviour {

	public int zoomFov;
	public float speed;

	private Camera camRef;
	void Start () {
		camRef = Camera.main;
		if(camRef == null) {
			Debug.Log("Camera is NULL");
		}
	}

	void Update() {
		if(CFInput.GetButton("Fire1")) {
			camRef.fieldOfView = Mathf.Lerp (camRef.fieldOfView, zoomFov, Time.deltaTime * speed);
		}
		else {
			camRef.fieldOfView = Mathf.Lerp(camRef.fieldOfView, 60f, Time.deltaTime * speed);
		}
	}

}
