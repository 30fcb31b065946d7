/*
 * Plays the game's sounds by name and brings the music's volume to a level over time.
 */
using System.Collections;
using UnityEngine;

public class SoundsDirector : MonoBehaviour {

	public AudioClip[] clips;
	public AudioSource source_sounds;
	public AudioSource source_music;

	public void PLay(string name){
		foreach (var clip_i in clips) {
			if (clip_i.name == name) {
				source_sounds.PlayOneShot (clip_i);
				return;
			}
		}
	}

	public void SetVolumeMusic(float volume, float time){
		StopAllCoroutines ();
		StartCoroutine (_FadeMusic (volume, time));
	}

	IEnumerator _FadeMusic(float volume, float time){
		float from = source_music.volume;
		for (float cur_dt = 0; cur_dt < time; cur_dt += Time.deltaTime) {
			source_music.volume = from + (volume - from) * (cur_dt / time);
			yield return null;
		}
		source_music.volume = volume;
	}
}
