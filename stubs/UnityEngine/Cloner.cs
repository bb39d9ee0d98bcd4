// Stand-in for Unity's object cloning behind Instantiate: copies a hierarchy with its components and field
// values; references into the copied hierarchy are pointed at the copy, other references are shared.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	internal static class Cloner
	{
		const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			GameObject source = original as GameObject ?? (original as Component)?.gameObject;
			if (source == null)
			{
				var copy = (Object)RuntimeHelpers.GetUninitializedObject(original.GetType());
				CopyFields(original, copy, typeof(Object), map);
				copy.name = original.name + "(Clone)";
				return copy;
			}

			bool wasBuilding = EngineHost.building;
			EngineHost.building = true;
			GameObject root;
			try
			{
				var pairs = new List<(Component from, Component to)>();
				foreach (GameObject g in LifeCycle.Hierarchy(source))
				{
					var c = new GameObject(g.name) { tag = g.tag, layer = g.layer, isActive = g.isActive };
					map[g] = c;
					foreach (Component from in g.components)
					{
						Component to = c.AddComponent(from.GetType());
						map[from] = to;
						pairs.Add((from, to));
					}
					if (g != source) c.transform.SetParent((Transform)map[g.transform.parent], false);
					c.transform.CopyPose(g.transform);
				}
				foreach (var (from, to) in pairs)
				{
					CopyFields(from, to, from is Transform ? typeof(Transform) : typeof(Component), map);
					if (from is Behaviour b) ((Behaviour)to).enabled = b.enabled;
				}
				root = (GameObject)map[source];
				root.name = source.name + "(Clone)";
				if (position.HasValue) root.transform.position = position.Value;
				if (rotation.HasValue) root.transform.rotation = rotation.Value;
			}
			finally { EngineHost.building = wasBuilding; }
			if (!wasBuilding && root.activeInHierarchy) LifeCycle.ActiveChanged(root, true);
			return (Object)map[original];
		}

		/// <summary>Copies the fields declared below the given engine base type (which keeps engine state).</summary>
		static void CopyFields(object from, object to, Type stop, Dictionary<object, object> map)
		{
			// Unlike Unity, which copies only serialized fields, every field declared below the
			// engine bases is copied, including unserialized ones; event backing fields are
			// skipped.
			for (Type t = from.GetType(); t != null && t != stop && t != typeof(Behaviour) && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(Fields))
					if (t.GetEvent(f.Name, Fields) == null) f.SetValue(to, Copy(f.GetValue(from), map));
		}

		static object Copy(object v, Dictionary<object, object> map)
		{
			if (v == null) return null;
			if (map.TryGetValue(v, out object mapped)) return mapped;
			if (v is Object || v is string || v is Type || v.GetType().IsValueType) return v;
			// Unity copies no delegates. Here a delegate with a single target that was copied is
			// rebound to that copy, and any other delegate is shared.
			if (v is Delegate d)
				return d.Target != null && map.TryGetValue(d.Target, out object target) && d.GetInvocationList().Length == 1
					? Delegate.CreateDelegate(d.GetType(), target, d.Method) : d;
			Type t = v.GetType();
			if (v is Array a)
			{
				var na = (Array)a.Clone();
				map[v] = na;
				if (!t.GetElementType().IsValueType && a.Rank == 1)
					for (int i = 0; i < a.Length; i++) na.SetValue(Copy(a.GetValue(i), map), i);
				return na;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				var nl = (IList)Activator.CreateInstance(t);
				map[v] = nl;
				foreach (object item in (IList)v) nl.Add(Copy(item, map));
				return nl;
			}
			// Serializable data (and the engine's own plain classes such as UnityEvent) is copied too.
			if ((t.IsSerializable || t.Assembly == typeof(Object).Assembly) && !(t.Namespace ?? "").StartsWith("System"))
			{
				object n = RuntimeHelpers.GetUninitializedObject(t);
				map[v] = n;
				CopyFields(v, n, typeof(object), map);
				return n;
			}
			// Other objects, dictionaries among them, stay shared with the original, whereas Unity
			// leaves them as the new component's initializers set them.
			return v;
		}
	}
}
