// Stands in for the OneSignal push notification SDK: Init registers the app, recorded in
// EngineHost.Records as "OneSignal.Init <appId> <googleProjectNumber>". No notification arrives here.
using System.Collections.Generic;
using UnityEngine;

public static class OneSignal
{
	public delegate void NotificationReceived(string message, Dictionary<string, object> additionalData, bool isActive);

	public static void Init(string appId, string googleProjectNumber, NotificationReceived inNotificationDelegate)
	{
		EngineHost.Record("OneSignal.Init " + appId + " " + googleProjectNumber);
	}
}
