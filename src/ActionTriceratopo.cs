/*
 * Handles the triceratops' effects: Vetro and Repair raise static flags on
 * TriceratopoEventTracker, UrloA to UrloC and Vetro play clips on this GameObject's required
 * AudioSource, IdleAfter queues idle clips on tric, and Vibration starts the vibr coroutine. Each
 * sound call restarts the one source, cutting off the clip before.
 */
using UnityEngine;
using System.Collections;
[RequireComponent (typeof(AudioSource))]
public class ActionTriceratopo : MonoBehaviour {
	
	private float audioVolume = 1f;
	 public GameObject tric;
	
	public AudioClip glassEffect;
	public AudioClip urlo1;
	public AudioClip urlo2;
	public AudioClip urlo3;
	
	
	public void Vetro(){

		TriceratopoEventTracker.vetroRotto = true;
		audio.volume = audioVolume;
		audio.pitch = 1;
		audio.loop = false;
		audio.clip = glassEffect;
		audio.Play();
	}
	
	public void Repair(){
		TriceratopoEventTracker.repair = true;	
	}
	
	public void IdleAfter(){
		// Each CrossFadeQueued waits for the clips already playing to finish, so idle,
		// idleBothered and idle1 play in that order, each blending in over 0.4 s.
		tric.animation.CrossFadeQueued("idle", 0.4f);
		tric.animation.CrossFadeQueued("idleBothered", 0.4f);
		tric.animation.CrossFadeQueued("idle1", 0.4f);
	}
	
	public void UrloA(){
		audio.volume = audioVolume;
		audio.pitch = 1;
		audio.loop = false;
		audio.clip = urlo1;
		audio.Play();
	}
	
	public void UrloB(){
		audio.volume = audioVolume;
		audio.pitch = 1;
		audio.loop = false;
		audio.clip = urlo2;
		audio.Play();
	}
	
	public void UrloC(){
		audio.volume = audioVolume;
		audio.pitch = 1;
		audio.loop = false;
		audio.clip = urlo3;
		audio.Play();
	}
	
	public void Vibration() {
		
	  StartCoroutine("vibr");
	}
	
	/// <summary>
	/// Three vibrations 0.5 s apart, ending the continuous shake first; started by name, so
	/// renaming vibr breaks Vibration.
	/// </summary>
	public IEnumerator vibr(){
		Handheld.Vibrate();
		CameraScreen.shekeraLoLo(false);
		yield return new WaitForSeconds(0.5f);
		Handheld.Vibrate();
		yield return new WaitForSeconds(0.5f);
		Handheld.Vibrate();
	}
}
