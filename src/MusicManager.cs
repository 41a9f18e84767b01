/*
 * Creates an audio source at Start and plays the music clip on it, looping; the source is kept in
 * a static field, so Stop works only after Start has run.
 */
using UnityEngine;

[System.Serializable]
public class MusicManager : MonoBehaviour {

	public AudioClip music;

	[System.NonSerialized]
	public static AudioSource audioSource;

	// The music loops from the level's start.
	void Start () {
		audioSource = (AudioSource)gameObject.AddComponent(typeof(AudioSource));
		audioSource.clip = music;
		audioSource.loop = true;
		audioSource.Play();
	}

	public static void Stop () {
		audioSource.Stop();
	}
}
