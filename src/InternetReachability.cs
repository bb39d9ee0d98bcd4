using UnityEngine;

/// <summary>
/// Asks the device whether any network (carrier data or local area) is reachable.
/// </summary>
public class InternetReachability {

	private static InternetReachability _instance;

	public static InternetReachability Instance {
		get {
			if(_instance == null)
				_instance = new InternetReachability();
			return _instance;
		}
	}

	public bool isInternetAvailable() {
		return Application.internetReachability != NetworkReachability.NotReachable;
	}
}
