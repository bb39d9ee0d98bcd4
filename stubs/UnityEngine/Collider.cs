// Stand-in for Unity's Collider: a sphere of `radius` around its object that sends trigger messages.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public float radius = 0.5f;

		// Overlapping pairs (trigger, other) that were sent OnTriggerEnter.
		static readonly List<KeyValuePair<Collider, Collider>> touching = new List<KeyValuePair<Collider, Collider>>();

		static bool Live(Collider c)
		{
			return c != null && c.enabled && c.gameObject.activeInHierarchy;
		}

		internal bool Overlaps(Collider other)
		{
			return Vector3.Distance(transform.position, other.transform.position) <= radius + other.radius;
		}

		static int IndexOf(Collider a, Collider b)
		{
			for (int i = 0; i < touching.Count; i++)
			{
				var p = touching[i];
				if ((ReferenceEquals(p.Key, a) && ReferenceEquals(p.Value, b)) || (ReferenceEquals(p.Key, b) && ReferenceEquals(p.Value, a))) return i;
			}
			return -1;
		}

		// Each frame a live trigger checks every other live collider: starting to overlap sends
		// OnTriggerEnter, stopping sends OnTriggerExit, to both objects. A pair whose collider went
		// away (destroyed, inactive, disabled) is dropped without a message, as Unity does.
		internal override void EngineUpdate()
		{
			touching.RemoveAll(p => !Live(p.Key) || !Live(p.Value));
			if (!isTrigger || !Live(this)) return;
			var others = new List<Collider>();
			foreach (var go in EngineHost.Objects)
				if (go != gameObject && go.activeInHierarchy) others.AddRange(go.GetComponents<Collider>());
			foreach (var other in others)
			{
				if (!Live(this)) return;
				if (!Live(other)) continue;
				int i = IndexOf(this, other);
				bool overlapping = Overlaps(other);
				if (overlapping && i < 0)
				{
					touching.Add(new KeyValuePair<Collider, Collider>(this, other));
					Send("OnTriggerEnter", other);
				}
				else if (!overlapping && i >= 0)
				{
					touching.RemoveAt(i);
					Send("OnTriggerExit", other);
				}
			}
		}

		void Send(string message, Collider other)
		{
			gameObject.SendMessage(message, other, SendMessageOptions.DontRequireReceiver);
			other.gameObject.SendMessage(message, this, SendMessageOptions.DontRequireReceiver);
		}
	}
}
