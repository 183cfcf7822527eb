/*
 * Plays the raptor's four sounds on this GameObject's AudioSource and keeps static state shared by
 * every instance: the controlwof flag, cleared by each sound and set again by controlSoundTrue,
 * and counters of wof and roar plays.
 */
using UnityEngine;

public class ActionRaptor : MonoBehaviour {
    public GameObject raptor;
    public AudioClip wof;
	public AudioClip eat;
	public AudioClip roar;
	public AudioClip smell;
	
	private static bool controlwof = true;
	public static int wofnum;
	public static int roarnum;
	
	private float audioVolume = 1f;
	
    public void wofSound(){
		controlwof = false;
		audio.volume = audioVolume;
		audio.pitch = 1;
		audio.loop = false;
		audio.clip = wof;
		audio.Play();
		// Counts across all instances; RaptorEventTracker resets it when the card is lost.
		wofnum++;
	}
	
	public void eatSound(){
		controlwof = false;
		// Eat plays at a fixed 0.2 and smell at 0.9, below the 1 that wof and roar use.
		audio.volume = 0.2f;
		audio.pitch = 1;
		audio.loop = false;
		audio.clip = eat;
		audio.Play();
	}
	
	public void roarSound(){
		controlwof = false;
		audio.volume = audioVolume;
		audio.pitch = 1;
		audio.loop = false;
		audio.clip = roar;
		audio.Play();
		roarnum++;
	}
	
	public void smellSound(){
		controlwof = false;
		audio.volume = 0.9f;
		audio.pitch = 1;
		audio.loop = false;
		audio.clip = smell;
		audio.Play();
	}
	
	public void controlSoundTrue(){
		controlwof = true;
	}
	
	public void controlFalse(){
		RaptorEventTracker.control = true;
	}
	
	public void PallaNo(){
		
	}
	
	}
