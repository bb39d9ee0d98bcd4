// Stands in for Control Freak, the touch controls asset: the TouchController with its named sticks and
// zones, CFInput's emulated buttons and axes, and the demo GunCS type. The host presses a control for one frame.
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
	internal Vector2 direction;   // where the stick is pushed, while pressed

	public bool JustPressed() { return pressed; }

	/// <summary>Host side: the stick is pushed that way during the next frame.</summary>
	public void Hold(Vector2 towards)
	{
		Press();
		if (pressed) direction = towards;
	}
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
		foreach (var s in sticks) { s.pressed = false; s.direction = Vector2.zero; }
		foreach (var z in touchZones) z.pressed = false;
	}
}

public static class CFInput
{
	// The controller's button emulation: the zone that drives each input button.
	static readonly Dictionary<string, string> buttonZones = new Dictionary<string, string> { { "Fire1", "fire" } };

	// The input axes the move stick drives, as x and y of its direction.
	static readonly Dictionary<string, int> stickAxes = new Dictionary<string, int> { { "Horizontal", 0 }, { "Vertical", 1 } };

	public static float GetAxis(string axisName)
	{
		var controller = UnityEngine.Object.FindObjectOfType<TouchController>();
		int axis;
		if (controller == null || !stickAxes.TryGetValue(axisName, out axis)) return 0f;
		foreach (var s in controller.sticks)
			if (s.name == "move" && s.pressed) return axis == 0 ? s.direction.x : s.direction.y;
		return 0f;
	}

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
