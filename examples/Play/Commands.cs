// Host program: the typed commands (wait, click, touch, walk, shoot, screen, quit) that stand in for the player's hands and eyes.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using Opsive.ThirdPersonController;
using UnityEngine;
using UnityEngine.UI;

public static class Commands
{
	/// <summary>Runs one command line; returns false on quit.</summary>
	public static bool Run(string line, TextWriter output)
	{
		// A null separator array splits on any whitespace, and empty entries are dropped. For
		// example, "click  Foo.Bar 3" gives click, Foo.Bar and 3. A blank line returns true and
		// does nothing.
		var words = line.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return true;
		string arg = words.Length > 1 ? words[1] : null;
		try
		{
			switch (words[0])
			{
				// This is the only path that returns false. Unknown commands and errors print a
				// message and keep the input loop running.
				case "quit": return false;
				case "wait":
					float seconds;
					// Invariant culture makes "0.5" parse the same on every machine. A missing or
					// unparsable number prints a hint and does not advance time.
					if (arg == null || !float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
						output.WriteLine("wait needs a number of seconds");
					else
						EngineHost.Wait(seconds);
					break;
				case "click": Click(arg, words.Length > 2 ? words[2] : null, output); break;
				case "touch": Touch(arg, output); break;
				case "walk": Walk(arg, words.Length > 2 ? words[2] : null, output); break;
				case "shoot": Shoot(output); break;
				case "screen": Screen(output); break;
				default: output.WriteLine("unknown command: " + words[0]); break;
			}
		}
		catch (Exception e)
		{
			// GetBaseException unwraps nested exceptions, such as the wrapper that method.Invoke
			// raises around a handler's own exception, so the innermost message is printed.
			output.WriteLine("error: " + e.GetBaseException().Message);
		}
		return true;
	}

	static bool Visible(Component c)
	{
		var b = c as Behaviour;
		// A component counts only if its object is active in the hierarchy. It must also be
		// enabled, but only when it is a Behaviour; other components need just the active object.
		return c.gameObject.activeInHierarchy && (b == null || b.enabled);
	}

	// A canvas group that blocks no raycasts (the fader sets this while it fades) or is not interactable lets no tap through.
	static bool Reachable(Transform t)
	{
		// The walk goes from the object up to the root. Any one blocking group on the way is
		// enough to refuse, and an object with no groups above it is reachable.
		for (; t != null; t = t.parent)
		{
			var g = t.GetComponent<CanvasGroup>();
			if (g != null && (!g.blocksRaycasts || !g.interactable)) return false;
		}
		return true;
	}

	static void Click(string name, string number, TextWriter output)
	{
		if (name == null) { output.WriteLine("click needs a button name or Type.Method"); return; }
		// The fader's full-screen image lies over everything while it is active.
		if (Fader.Instance != null && Fader.Instance.gameObject.activeInHierarchy) { output.WriteLine(name + " does not respond"); return; }
		// A dot after the first character selects the Type.Method form, split at the first dot;
		// for example, "MenuController.RayClicked". A name with no dot, or one starting with a
		// dot, is treated as a button name.
		int dot = name.IndexOf('.');
		if (dot > 0) { CallHandler(name.Substring(0, dot), name.Substring(dot + 1), number, output); return; }
		// The first object with that name that carries a visible Button is used. A button that
		// exists but is disabled or blocked then reports "does not respond" rather than "no active
		// button".
		var button = EngineHost.Objects.Where(o => o.name == name).Select(o => o.GetComponent<Button>())
			.FirstOrDefault(b => b != null && Visible(b));
		if (button == null) { output.WriteLine("no active button " + name); return; }
		if (!button.interactable || !Reachable(button.transform)) { output.WriteLine("button " + name + " does not respond"); return; }
		button.onClick.Invoke();
		// One frame is run after the listeners so that their effects are processed before the next
		// command.
		EngineHost.Frame();
	}

	// As a button's inspector listener would: a public method of an active component, with an optional int argument.
	static void CallHandler(string typeName, string methodName, string number, TextWriter output)
	{
		// Types are searched only in the assembly that defines GameManager, matched by simple
		// name, and the first match is used.
		var type = typeof(GameManager).Assembly.GetTypes().FirstOrDefault(t => t.Name == typeName && typeof(Component).IsAssignableFrom(t));
		if (type == null) { output.WriteLine("no component type " + typeName); return; }
		var target = EngineHost.Objects.Select(o => o.GetComponent(type)).FirstOrDefault(c => c != null && Visible(c));
		if (target == null) { output.WriteLine("no active " + typeName); return; }
		int argCount = number == null ? 0 : 1;
		var method = type.GetMethods(BindingFlags.Instance | BindingFlags.Public)
			.FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length == argCount);
		if (method == null) { output.WriteLine("no method " + typeName + "." + methodName + (argCount == 1 ? " with an argument" : "")); return; }
		object[] args = new object[argCount];
		if (argCount == 1)
		{
			int n;
			if (!int.TryParse(number, NumberStyles.Integer, CultureInfo.InvariantCulture, out n)) { output.WriteLine("not a number: " + number); return; }
			var p = method.GetParameters()[0].ParameterType;
			// The parsed int is shaped to the parameter type. For example, "2" becomes enum value
			// 2 for an enum parameter and 2f for a float parameter.
			args[0] = p.IsEnum ? Enum.ToObject(p, n) : Convert.ChangeType(n, p, CultureInfo.InvariantCulture);
		}
		method.Invoke(target, args);
		EngineHost.Frame();
	}

	// The scene's visible stick or zone of that name, or null.
	static TouchableControl Control(string name)
	{
		var controller = EngineHost.Objects.Select(o => o.GetComponent<TouchController>()).FirstOrDefault(c => c != null && Visible(c));
		if (controller == null) return null;
		// Sticks are searched before zones, so when a stick and a zone share a name the stick is
		// returned. The cast gives both operands of ?? the same type.
		return (TouchableControl)controller.sticks.FirstOrDefault(s => s != null && s.name == name)
			?? controller.touchZones.FirstOrDefault(z => z != null && z.name == name);
	}

	static void Touch(string name, TextWriter output)
	{
		if (name == null) { output.WriteLine("touch needs a stick or zone name"); return; }
		var control = Control(name);
		if (control == null) { output.WriteLine("no stick or zone " + name + " in this scene"); return; }
		// The control's Press comes first, then the simulated mouse press, then one frame to
		// process both.
		control.Press();
		EngineHost.PressMouse();
		EngineHost.Frame();
	}

	// Holds the move stick toward the world point (x, z) until the player stands there or the scene changes.
	static void Walk(string x, string z, TextWriter output)
	{
		float tx, tz;
		if (!float.TryParse(x, NumberStyles.Float, CultureInfo.InvariantCulture, out tx) || !float.TryParse(z, NumberStyles.Float, CultureInfo.InvariantCulture, out tz))
		{ output.WriteLine("walk needs a point X Z"); return; }
		var player = EngineHost.Objects.FirstOrDefault(o => o.tag == "Player" && o.activeInHierarchy && o.GetComponent<RigidbodyCharacterController>() != null);
		var stick = Control("move") as TouchStick;
		if (player == null || stick == null) { output.WriteLine("no player to walk in this scene"); return; }
		int scene = EngineHost.SceneIndex;
		// The loop is capped at 60 seconds of simulated time and stops early if the scene index
		// changes. It also stops once the player is within 0.15 units on the ground plane.
		for (float time = 0f; time < 60f && EngineHost.SceneIndex == scene; time += EngineHost.FrameTime)
		{
			Vector3 to = new Vector3(tx, 0f, tz) - player.transform.position;
			to.y = 0f;
			if (to.magnitude <= 0.15f) break;
			// As an example, a player at (0, 0) with the target 3 4 gives an offset of (3, 4) and
			// length 5. The stick is then held at (0.6, 0.8).
			to = to.normalized;
			stick.Hold(new Vector2(to.x, to.z));
			if (time == 0f) EngineHost.PressMouse();   // the touch lands
			EngineHost.Frame();
		}
		Vector3 at = player.transform.position;
		// One decimal place, invariant culture: for example, x 2.96 and z 4.02 print as "player at
		// 3 4".
		output.WriteLine(string.Format(CultureInfo.InvariantCulture, "player at {0:0.#} {1:0.#}", at.x, at.z));
	}

	static void Shoot(TextWriter output)
	{
		// The gun is the first visible InventoryHandler on an object tagged Player.
		var gun = EngineHost.Objects.Where(o => o.tag == "Player").Select(o => o.GetComponent<InventoryHandler>())
			.FirstOrDefault(h => h != null && Visible(h));
		if (gun == null) { output.WriteLine("no player with a gun"); return; }
		Vector3 from = gun.transform.position;
		Transform target = null;
		float best = float.MaxValue;
		foreach (var o in EngineHost.Objects)
		{
			if (!o.activeInHierarchy || !Alive(o)) continue;
			// Squared distance keeps the same ordering as true distance without a square root. The
			// nearest active, living enemy becomes the target.
			float d = (o.transform.position - from).sqrMagnitude;
			if (d < best) { best = d; target = o.transform; }
		}
		// On a phone, firing is pressing the fire zone.
		var fire = Control("fire");
		// The fire zone is pressed before the target check, so a shot is attempted even with no
		// enemy. That case then runs one frame, while a real shot runs five.
		if (fire != null) { fire.Press(); EngineHost.PressMouse(); }
		if (target == null) { output.WriteLine("no enemy to shoot"); EngineHost.Frame(); return; }
		gun.Fire(target);
		for (int i = 0; i < 5; i++) EngineHost.Frame();
	}

	static bool Alive(GameObject o)
	{
		var h = o.GetComponent<EnemyHealth>();
		// An object with EnemyHealth is judged by it alone, and EnemyTutHealth is not consulted.
		// Objects with neither component are never targets.
		if (h != null) return h.Health > 0;
		var t = o.GetComponent<EnemyTutHealth>();
		return t != null && t.Health > 0;
	}

	static void Screen(TextWriter output)
	{
		output.WriteLine("scene " + EngineHost.SceneIndex + " " + EngineHost.SceneName);
		foreach (var o in EngineHost.Objects)
		{
			var text = o.GetComponent<Text>();
			if (text != null && Visible(text)) output.WriteLine(o.name + ": " + text.text);
			var slider = o.GetComponent<Slider>();
			// A slider prints its value over its maximum with one decimal, such as "HealthSlider:
			// 37.3/100" for 37.25. An object with both a Text and a Slider prints two lines.
			if (slider != null && Visible(slider)) output.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0}: {1:0.#}/{2:0.#}", o.name, slider.value, slider.maxValue));
		}
	}
}
