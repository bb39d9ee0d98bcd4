// Stand-in for Unity's audio (AudioClip, AudioSource): silent, but keeps what it was told to play.
namespace UnityEngine
{
	// A blank named placeholder (the host makes one and sets its name).
	public class AudioClip : Object {}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool loop;
		public bool mute;

		bool playing, paused;

		// Nothing ends by itself: a started clip plays until Stop, as if it were endless.
		public bool isPlaying { get { return playing && !paused; } }

		public void Play() { playing = clip != null; paused = false; }

		public void Stop() { playing = false; paused = false; }

		public void Pause() { paused = true; }

		public void UnPause() { paused = false; }

		// A one-shot leaves the source's own clip and state alone.
		public void PlayOneShot(AudioClip oneShot, float volumeScale = 1f) {}
	}
}
