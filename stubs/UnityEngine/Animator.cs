// Stand-in for Unity's Animator: keeps its parameters and sends the animation events the host attached.
using System.Collections.Generic;

namespace UnityEngine
{
	public struct AnimatorStateInfo {}

	public struct AnimatorTransitionInfo {}

	public class Animator : Behaviour
	{
		// The host's event table, as a clip's animation events: parameter, method, delay, looping.
		// Replaced (never changed in place) by AddEvent, so a copy may share it.
		string[] eventParameters = new string[0];
		string[] eventMethods = new string[0];
		float[] eventDelays = new float[0];
		bool[] eventLoops = new bool[0];

		List<KeyValuePair<string, object>> parameters;
		List<KeyValuePair<float, int>> pending;	// scaled time due, event index

		// Host side: when the game sets `parameter` (trigger, bool true, any int), `delay`
		// scaled seconds later the animator calls gameObject.SendMessage(methodName). A looping
		// clip sends it again every `delay` seconds while its bool stays true.
		public void AddEvent(string parameter, string methodName, float delay = 0f, bool loop = false)
		{
			eventParameters = Append(eventParameters, parameter);
			eventMethods = Append(eventMethods, methodName);
			eventDelays = Append(eventDelays, delay);
			eventLoops = Append(eventLoops, loop);
		}

		static T[] Append<T>(T[] items, T item)
		{
			var r = new T[items.Length + 1];
			items.CopyTo(r, 0);
			r[items.Length] = item;
			return r;
		}

		public void SetTrigger(string name) { Set(name, true, true); }

		public void SetBool(string name, bool value) { Set(name, value, value); }

		public void SetInteger(string name, int value) { Set(name, value, true); }

		public bool GetBool(string name) { return Get(name) is bool b && b; }

		public int GetInteger(string name) { return Get(name) is int i ? i : 0; }

		// No state machine runs here: the current state and transition are always the defaults.
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo(); }

		public AnimatorTransitionInfo GetAnimatorTransitionInfo(int layerIndex) { return new AnimatorTransitionInfo(); }

		object Get(string name)
		{
			if (parameters != null)
				foreach (var p in parameters)
					if (p.Key == name) return p.Value;
			return null;
		}

		void Set(string name, object value, bool fires)
		{
			if (parameters == null) parameters = new List<KeyValuePair<string, object>>();
			parameters.RemoveAll(p => p.Key == name);
			parameters.Add(new KeyValuePair<string, object>(name, value));
			if (pending != null) pending.RemoveAll(e => eventLoops[e.Value] && eventParameters[e.Value] == name);
			if (!fires) return;
			for (int i = 0; i < eventParameters.Length; i++)
			{
				if (eventParameters[i] != name) continue;
				if (pending == null) pending = new List<KeyValuePair<float, int>>();
				pending.Add(new KeyValuePair<float, int>(Time.time + eventDelays[i], i));
			}
		}

		internal override void EngineUpdate()
		{
			if (pending == null || pending.Count == 0) return;
			var due = new List<int>();
			for (int i = 0; i < pending.Count; i++)
			{
				if (pending[i].Key > Time.time) continue;
				due.Add(pending[i].Value);
				pending.RemoveAt(i--);
			}
			foreach (var e in due)
			{
				if (eventLoops[e]) pending.Add(new KeyValuePair<float, int>(Time.time + eventDelays[e], e));
				gameObject.SendMessage(eventMethods[e]);
			}
		}
	}
}
