// Stand-in for Unity's ParticleSystem and Renderer: nothing is drawn; they keep their play state and sorting.
namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool enabled = true;
		public string sortingLayerName = "Default";
		public int sortingOrder;
	}

	public class ParticleSystem : Component
	{
		public float duration = 5f;

		bool playing;

		// Emits until Stop, as if looping.
		public bool isPlaying { get { return playing; } }

		public void Play() { playing = true; }

		public void Stop() { playing = false; }

		// The old shortcut to the system's renderer (every particle system has one).
		public Renderer renderer
		{
			get { return GetComponent<Renderer>() ?? gameObject.AddComponent<Renderer>(); }
		}
	}
}
