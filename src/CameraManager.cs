/*
 * Keeps a list of cameras tagged with modes and enables only the ones matching the selected mode,
 * disabling the rest.
 */
using UnityEngine;

[System.Serializable]
public class CameraBase {
	public ECamMode camMode;
	public GameObject cam;
}

public class CameraManager : MonoBehaviour {

	[SerializeField]
	private CameraBase[] camType;

	private ECamMode _camMode;

	void Start () {
		if(camType.Length <= 0) {
			Debug.LogError("Camera not Found");
		}
	}
	
	public ECamMode CameraMode {
		get { 
			return _camMode;
		}
		set {
			_camMode = value;
			for(int i = 0 ; i < camType.Length ; i ++) {
				if(camType[i].camMode == _camMode) {
					camType[i].cam.SetActive(true);
				}
				else {
					camType[i].cam.SetActive(false);
				}
			}
		}
	}

	/// <summary>
	/// Replaces the camera object for every entry with that mode; active states change only on the
	/// next CameraMode set.
	/// </summary>
	public void AssignCam(ECamMode _camMode, GameObject _obj) {
		for(int i = 0 ; i < camType.Length ; i ++) {
			if(camType[i].camMode == _camMode) {
				camType[i].cam = _obj;
			}
		}
	}
}
