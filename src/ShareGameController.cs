using UnityEngine;

/// <summary>
/// Scene-surviving helper that hands a message and an address to the device share sheet.
/// </summary>
public class ShareGameController : MonoBehaviour {

	public static ShareGameController controller;

	void Awake() {
		if(controller == null) {
			DontDestroyOnLoad(gameObject);
			controller = this;
		}
		else if(controller != this) {
			Destroy(gameObject);
		}
	}

	public void shareURL(string _message, string _url) {
		ShareSheet.Share(_message + " " + _url);
	}
}
