// Host program: helpers that build scene objects in code, as Unity's scene files and inspector would.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Build
{
	/// <summary>
	/// DeclaredOnly makes each GetField call see only the fields declared on that exact type. Set
	/// therefore climbs the base chain itself, which is how it reaches private fields declared on a
	/// base class.
	/// </summary>
	const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

	/// <summary>
	/// The object is created at the root unless a parent is given. SetParent runs with
	/// worldPositionStays false, so the new object keeps its default local transform under the
	/// parent. Deactivation comes last, after parenting and tagging.
	/// </summary>
	public static GameObject Go(string name, Transform parent = null, string tag = null, bool active = true)
	{
		var go = new GameObject(name);
		if (parent != null) go.transform.SetParent(parent, false);
		if (tag != null) go.tag = tag;
		if (!active) go.SetActive(false);
		return go;
	}

	// A UI object: its transform is a RectTransform, as Unity gives every object under a canvas.
	public static GameObject UI(string name, Transform parent = null, bool active = true)
	{
		var go = Go(name, parent, null, active);
		go.AddComponent<RectTransform>();
		return go;
	}

	/// <summary>
	/// Arguments are read as name, value pairs. The loop needs both members of a pair, so a
	/// trailing name with no value is ignored. Each name is cast to string, so a non-string in a
	/// name slot throws.
	/// </summary>
	public static T Add<T>(GameObject go, params object[] fieldValuePairs) where T : Component
	{
		var c = go.AddComponent<T>();
		for (int i = 0; i + 1 < fieldValuePairs.Length; i += 2)
			Set(c, (string)fieldValuePairs[i], fieldValuePairs[i + 1]);
		return c;
	}

	// Sets a serialized field (public or private, declared on the type or a base class), as the inspector does.
	public static void Set(object target, string field, object value)
	{
		// The search starts at the runtime type and climbs toward object. The first type that
		// declares the name wins, so a derived field hides a base field with the same name. If no
		// type declares it, an ArgumentException names the runtime type.
		for (var t = target.GetType(); t != null; t = t.BaseType)
		{
			var f = t.GetField(field, Flags);
			if (f == null) continue;
			f.SetValue(target, Convert(value, f.FieldType));
			return;
		}
		throw new ArgumentException(target.GetType().Name + " has no field " + field);
	}

	static object Convert(object value, Type type)
	{
		// A null, or a value already assignable to the field, is stored unchanged. This covers
		// enum values and Button arrays passed as they are.
		if (value == null || type.IsInstanceOfType(value)) return value;
		// An array is rebuilt element by element, with each element converted by these same rules.
		// For example, a GameObject[] stored into a component-array field becomes the matching
		// component of each object.
		if (type.IsArray && value is Array a)
		{
			var r = Array.CreateInstance(type.GetElementType(), a.Length);
			for (int i = 0; i < a.Length; i++) r.SetValue(Convert(a.GetValue(i), type.GetElementType()), i);
			return r;
		}
		// A GameObject given for a component field stores that object's component of the field's
		// type. GetComponent gives null when the object has none.
		if (value is GameObject g && typeof(Component).IsAssignableFrom(type)) return g.GetComponent(type);
		if (value is Component c && type == typeof(GameObject)) return c.gameObject;
		if (value is Component c2 && typeof(Component).IsAssignableFrom(type)) return c2.GetComponent(type);
		// Enum fields also accept a plain integer, which becomes that enum value.
		if (type.IsEnum) return Enum.ToObject(type, value);
		// Every other case falls to ChangeType. For example, the int 24 for a float field becomes
		// 24f.
		return System.Convert.ChangeType(value, type);
	}

	public static Text Label(string name, Transform parent, string text = "")
	{
		var t = UI(name, parent).AddComponent<Text>();
		t.text = text;
		return t;
	}

	public static Button Button(string name, Transform parent, UnityAction onClick)
	{
		// The Image is added before the Button. MenuScenes.Switch later reads it through
		// GetComponent<Image> as the on/off sprite holder.
		var go = UI(name, parent);
		go.AddComponent<Image>();
		var b = go.AddComponent<Button>();
		// A null onClick leaves the button without listeners, so the caller can add its own later,
		// as the language buttons do.
		if (onClick != null) b.onClick.AddListener(onClick);
		return b;
	}

	public static Image Img(string name, Transform parent)
	{
		return UI(name, parent).AddComponent<Image>();
	}

	public static T Asset<T>(string name) where T : Object
	{
		// Resources.Load returns null when nothing of that name and type is registered.
		return Resources.Load<T>(name);
	}

	public static Sprite Sprite(string name) { return Blank<Sprite>(name); }

	public static AudioClip Clip(string name) { return Blank<AudioClip>(name); }

	// Art and audio are blank placeholders that only carry their name.
	static T Blank<T>(string name) where T : Object
	{
		// Passing true to Activator allows a non-public parameterless constructor. Nothing is
		// loaded, so the object carries nothing but its name; for example, Sprite("Snore") is a
		// Sprite named Snore.
		var o = (T)Activator.CreateInstance(typeof(T), true);
		o.name = name;
		return o;
	}

	public static GameObject Canvas(string name, Transform parent = null)
	{
		var go = UI(name, parent);
		// The CanvasGroup added here is what Commands.Reachable checks on each ancestor before it
		// lets a click through.
		go.tag = "Canvas";
		go.AddComponent<CanvasGroup>();
		return go;
	}
}
