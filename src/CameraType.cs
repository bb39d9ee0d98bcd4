/*
 * ScriptableObject type whose only member is a private CameraBase array.
 */
using UnityEngine;

public class CameraType : ScriptableObject {

	private CameraBase[] camList;
	

}
