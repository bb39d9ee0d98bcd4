/*
 * Starts OneSignal push notifications when this Unity object starts, passing the Inspector-set
 * Google Lite identifiers and a static notification callback.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameThriveController : MonoBehaviour
{
	[SerializeField]
	private string AppleLiteId;
	[SerializeField]
	private string AppleProId;

	[SerializeField]
	private string GoogleLiteId;
	[SerializeField]
	private string GoogleLiteProjectId;
	[SerializeField]
	private string GoogleProId;
	[SerializeField]
	private string GoogleProProjectId;

	void Start ()
	{
		// Only the Google Lite identifier pair is passed here.
		OneSignal.Init(GoogleLiteId, GoogleLiteProjectId, HandleNotification);
	}

	private static void HandleNotification(string message, Dictionary<string, object> additionalData, bool isActive) {
	}
}
