// Stand-in for Unity's Component: something attached to a GameObject; forwards lookups to it.
using System;

namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject go;
		// Life cycle state kept by the engine loop.
		internal bool awoken, started, enableCalled;

		public GameObject gameObject => go;
		public Transform transform => go.transform;
		public override string name { get { return go.name; } set { go.name = value; } }
		public string tag { get { return go.tag; } set { go.tag = value; } }

		/// <summary>Per-frame work of engine components (after LateUpdate, while active and enabled).</summary>
		internal virtual void EngineUpdate() { }

		public T GetComponent<T>() => go.GetComponent<T>();
		public Component GetComponent(Type type) => go.GetComponent(type);
		public T[] GetComponents<T>() => go.GetComponents<T>();
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) => go.GetComponentsInChildren<T>(includeInactive);
		public T GetComponentInParent<T>() => go.GetComponentInParent<T>();
		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) =>
			go.SendMessage(methodName, value, options);
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
}
