using UnityEngine;

public class SoundManager : MonoBehaviour {
	private static SoundManager instance;
	public static SoundManager Instance
	{
		get
		{
			if(instance == null)
			{
				instance = FindObjectOfType<SoundManager>();
			}
			return instance;
		}
	}

	public AudioSource musicSource;
	public AudioSource effectsSource;

	public void SetVolume(float volume) {
		musicSource.volume = volume;
	}

	public void PlaySingleAudioShot(AudioClip clip, float volume) {
		effectsSource.PlayOneShot (clip, volume);
	}
}
