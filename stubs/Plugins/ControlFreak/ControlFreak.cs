// Stands in for Control Freak, the touch controls asset: the TouchController with its named sticks and
// zones, CFInput's emulated buttons, and the demo GunCS type. The host presses a control for one frame.
using System;
using System.Collections.Generic;
using UnityEngine;

public abstract class TouchableControl
{
	public string name;
	internal TouchController owner;
	bool enabled = true;
	internal bool pressed;

	/// <summary>Host side: the control is pressed during the next frame, unless it or its controller is disabled.</summary>
	public void Press()
	{
		if (enabled && owner != null && owner.isActiveAndEnabled) pressed = true;
	}

	public void Enable() { enabled = true; }

	public void Disable() { enabled = false; pressed = false; }
}

[Serializable]
public class TouchStick : TouchableControl
{
	public bool JustPressed() { return pressed; }
}

[Serializable]
public class TouchZone : TouchableControl
{
	public bool guiVisible = true;   // drawn on screen; a hidden zone still takes touches

	public void EnableGUI() { guiVisible = true; }

	public void DisableGUI() { guiVisible = false; }

	// Mid-frame and multi-touch presses do not occur here: a press is one touch for one frame.
	public bool JustUniPressed(bool includeMidFramePress = false, bool includeMultiTouch = false) { return pressed; }
}

public class TouchController : MonoBehaviour
{
	public TouchStick[] sticks = new TouchStick[0];
	public TouchZone[] touchZones = new TouchZone[0];

	public TouchStick GetStick(int id) { return sticks[id]; }

	public TouchZone GetZone(int id) { return touchZones[id]; }

	void Awake()
	{
		foreach (var s in sticks) s.owner = this;
		foreach (var z in touchZones) z.owner = this;
	}

	// A press lasts the one frame: every Update has seen it by now.
	void LateUpdate()
	{
		foreach (var s in sticks) s.pressed = false;
		foreach (var z in touchZones) z.pressed = false;
	}
}

public static class CFInput
{
	// The controller's button emulation: the zone that drives each input button.
	static readonly Dictionary<string, string> buttonZones = new Dictionary<string, string> { { "Fire1", "fire" } };

	public static bool GetButton(string buttonName)
	{
		var controller = UnityEngine.Object.FindObjectOfType<TouchController>();
		string zone;
		if (controller == null || !buttonZones.TryGetValue(buttonName, out zone)) return false;
		foreach (var z in controller.touchZones)
			if (z.name == zone && z.pressed) return true;
		return false;
	}
}

// Control Freak demo gun script; BulletCS keeps a reference to the gun that fired it.
public class GunCS : MonoBehaviour
{
}
