// Stand-in for Unity's script life cycle: Awake/OnEnable/OnDisable as objects are added, (de)activated and enabled,
// and message methods found by name on the concrete type (private and inherited ones too).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	internal static class LifeCycle
	{
		static bool Live(GameObject go) => !go.asset && !go.destroyed && !EngineHost.building;

		internal static void Added(Component c)
		{
			if (Live(c.go) && c.go.activeInHierarchy) Awaken(c);
		}

		/// <summary>Awake (once) then OnEnable, as Unity does per component when its object becomes active.</summary>
		internal static void Awaken(Component c)
		{
			if (c.destroyed || !Live(c.go) || !c.go.activeInHierarchy) return;
			if (!c.awoken)
			{
				c.awoken = true;
				Messages.Send(c, "Awake");
			}
			TryEnable(c);
		}

		internal static void TryEnable(Component c)
		{
			if (c.destroyed || c.enableCalled || !Live(c.go) || !c.go.activeInHierarchy) return;
			if (!c.awoken) { Awaken(c); return; }
			if (c is Behaviour b && !b.enabled) return;
			c.enableCalled = true;
			Messages.Send(c, "OnEnable");
		}

		internal static void Disable(Component c)
		{
			if (!c.enableCalled) return;
			c.enableCalled = false;
			Messages.Send(c, "OnDisable");
		}

		/// <summary>The object's activeInHierarchy changed: OnEnable or OnDisable down its hierarchy.</summary>
		internal static void ActiveChanged(GameObject go, bool nowActive)
		{
			if (!Live(go)) return;
			foreach (GameObject g in Hierarchy(go))
			{
				if (nowActive) { foreach (Component c in g.components.ToArray()) Awaken(c); }
				else
				{
					foreach (Component c in g.components.ToArray())
					{
						Disable(c);
						// Deactivating an object stops its coroutines.
						if (c is MonoBehaviour mb) Scheduler.StopCoroutines(mb, null);
					}
				}
			}
		}

		/// <summary>The object and its descendants, parents first.</summary>
		internal static List<GameObject> Hierarchy(GameObject go)
		{
			var list = new List<GameObject> { go };
			for (int i = 0; i < list.Count; i++)
				foreach (Transform child in list[i].transform.children) list.Add(child.gameObject);
			return list;
		}
	}

	internal static class Messages
	{
		static readonly Dictionary<(Type, string), MethodInfo[]> cache = new Dictionary<(Type, string), MethodInfo[]>();

		internal static MethodInfo[] Find(Type type, string name)
		{
			if (cache.TryGetValue((type, name), out MethodInfo[] found)) return found;
			var list = new List<MethodInfo>();
			for (Type t = type; t != null && t != typeof(Object); t = t.BaseType)
				list.AddRange(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(m => m.Name == name && m.GetParameters().Length <= 1 && !m.IsGenericMethodDefinition));
			return cache[(type, name)] = list.ToArray();
		}

		/// <summary>Calls the named method if the object has one; exceptions are logged, as Unity does.</summary>
		internal static bool Send(Object c, string name, object value = null, bool withValue = false)
		{
			MethodInfo[] ms = Find(c.GetType(), name);
			if (ms.Length == 0) return false;
			MethodInfo m = ms.FirstOrDefault(x => x.GetParameters().Length == (withValue && value != null ? 1 : 0)) ?? ms[0];
			object[] args = null;
			if (m.GetParameters().Length == 1)
			{
				Type pt = m.GetParameters()[0].ParameterType;
				args = new[] { value ?? (pt.IsValueType ? Activator.CreateInstance(pt) : null) };
			}
			try
			{
				object result = m.Invoke(c, args);
				if (result is IEnumerator routine && c is MonoBehaviour mb) mb.StartCoroutine(routine);
			}
			catch (TargetInvocationException e) { EngineHost.Report(e.InnerException); }
			catch (ArgumentException e) { EngineHost.Report(e); }
			return true;
		}
	}
}
