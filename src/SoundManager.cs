using UnityEngine;

/// <summary>
/// Scene-surviving singleton that plays the music clips (indexed by EGameMusic) on one source and
/// the sfx clips (indexed by EGameSfx) on another.
/// </summary>
public class SoundManager : MonoBehaviour {

	private static SoundManager _instance;

	public AudioSource musicSource;
	public AudioSource sfxSource;
	public AudioClip[] musicClips;
	public AudioClip[] sfxClips;

	void Awake() {
		if(Instance == null) {
			DontDestroyOnLoad(gameObject);
			Instance = this;
		}
		else if(Instance != this) {
			Destroy(gameObject);
		}
	}

	public static SoundManager Instance {
		get {
			return _instance;
		}
		private set {
			_instance = value;
		}
	}

	/// <summary>
	/// Loops the track; a track already playing goes on without restarting.
	/// </summary>
	public void PlayBackgroundMusic(EGameMusic _music) {
		AudioClip clip = musicClips[(int)_music];
		if(musicSource.clip == clip && musicSource.isPlaying)
			return;
		musicSource.clip = clip;
		musicSource.loop = true;
		musicSource.Play();
	}

	public void StopBackgroundMusic() {
		musicSource.Stop();
	}

	public void PauseBackgroundMusic() {
		musicSource.Pause();
	}

	// Only a paused track resumes; a stopped one stays silent.
	public void ResumeBackgroundMusic() {
		musicSource.UnPause();
	}

	public void PlaySfxSound(EGameSfx _sfx, float _volume = 1.0f) {
		sfxSource.clip = sfxClips[(int)_sfx];
		sfxSource.volume = _volume;
		sfxSource.Play();
	}

	/// <summary>
	/// Layers the clip over whatever the sfx source is playing.
	/// </summary>
	public void PlaySfxOneShot(EGameSfx _sfx, float _volume) {
		sfxSource.PlayOneShot(sfxClips[(int)_sfx], _volume);
	}

	public void StopSfxSound() {
		sfxSource.Stop();
	}

	public void PauseAll() {
		musicSource.Pause();
		sfxSource.Pause();
	}

	public void ResumeAll() {
		musicSource.UnPause();
		sfxSource.UnPause();
	}
}
