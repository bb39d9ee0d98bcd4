/*
 * Pressing C saves a screenshot as fileName.png in the persistent data path, enlarged by the
 * resolution factor.
 */
using UnityEngine;

public class CameraScreenshot : MonoBehaviour {
	
	public int resolution;
	public string fileName = string.Empty;

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown(KeyCode.C)) {
			Application.CaptureScreenshot(Application.persistentDataPath+"/"+ fileName +".png", resolution);
		}
	}
}
