// Stands in for the device share sheet (the native "share" dialog): the text handed to it is recorded in
// EngineHost.Records as "Share <text>" and printed.
using UnityEngine;

public static class ShareSheet
{
	public static void Share(string text)
	{
		EngineHost.Record("Share " + text);
	}
}
