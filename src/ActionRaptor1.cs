/*
 * Plays the raptor's four sounds on this GameObject's AudioSource and keeps static state common to
 * every instance: controlwof, cleared by each sound and set by controlSoundTrue, plus wof and roar
 * play counters; controlFalse raises RaptorEventTracker1.control.
 */
using UnityEngine;

public class ActionRaptor1 : MonoBehaviour {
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
		// Logs the count before this play is added, so the first call logs 0.
		Debug.Log(wofnum);
		controlwof = false;
		audio.volume = audioVolume;
		audio.pitch = 1;
		audio.loop = false;
		audio.clip = wof;
		audio.Play();
		wofnum++;
	}
	
	public void eatSound(){
		controlwof = false;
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
		RaptorEventTracker1.control = true;
	}
	
	public void PallaNo(){
		
	}
	
	}
