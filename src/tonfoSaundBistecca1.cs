/*
 * Plays the tonfo clip once, at full volume and normal pitch, on this object's AudioSource.
 */
using UnityEngine;

public class tonfoSaundBistecca1 : MonoBehaviour {
	
	public AudioClip tonfo;
	float audioVolume = 1f;
			
	public void tonfoSound(){
			
		audio.volume = audioVolume;
		audio.pitch = 1f;
		audio.loop = false;
		audio.clip = tonfo;
		audio.Play ();
	}
}
