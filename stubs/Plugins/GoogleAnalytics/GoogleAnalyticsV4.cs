// Stands in for Google Analytics for Unity (GoogleAnalyticsV4, EventHitBuilder): an event hit is recorded
// in EngineHost.Records as "Analytics <category> <action> <label> <value>" and printed, instead of sent.
using UnityEngine;

public class GoogleAnalyticsV4 : MonoBehaviour
{
	// The tracker object lives for the whole session, across scene loads.
	void Awake()
	{
		DontDestroyOnLoad(gameObject);
	}

	public void LogEvent(EventHitBuilder builder)
	{
		string hit = "Analytics " + builder.category + " " + builder.action + " " + builder.label + " " + builder.value;
		EngineHost.Record(hit);
	}
}

public class EventHitBuilder
{
	internal string category = "", action = "", label = "";
	internal long value;

	public EventHitBuilder SetEventCategory(string eventCategory) { category = eventCategory; return this; }
	public EventHitBuilder SetEventAction(string eventAction) { action = eventAction; return this; }
	public EventHitBuilder SetEventLabel(string eventLabel) { label = eventLabel; return this; }
	public EventHitBuilder SetEventValue(long eventValue) { value = eventValue; return this; }
}
