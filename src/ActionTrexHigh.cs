/*
 * Plays the rex sounds on this GameObject's AudioSource, vibrates the device once per Vibration
 * call, and hides rexBig on RoarThreat. Each sound method resets volume, pitch and loop before
 * restarting the source with a new clip, so a call cuts off the one before.
 */
using UnityEngine;

public class ActionTrexHigh : MonoBehaviour {
	
	
	public GameObject rexBig;
    public GameObject rexSmall;
	public AudioClip urloLungo;
	public AudioClip urloMedio;
	public AudioClip urloPiccolo;
	public AudioClip passo;
	public AudioClip g1;
	public AudioClip g2;
	public AudioClip g3;
	
	private float audioVolume = 1f;
	
    public void RoarThreat() {
        // Deactivating rexBig hides it together with its children.
        rexBig.SetActive(false);
    }
	
	public void UrloL(){
		audio.volume = audioVolume;
		audio.pitch = 1;
		audio.loop = false;
		audio.clip = urloLungo;
		audio.Play();
	}
	
	public void UrloM(){
		audio.volume = audioVolume;
		audio.pitch = 1;
		audio.loop = false;
		audio.clip = urloMedio;
		audio.Play();
	}
	
	public void UrloP(){
		audio.volume = audioVolume;
		audio.pitch = 1;
		audio.loop = false;
		audio.clip = urloPiccolo;
		audio.Play();
	}
	
	public void Passo(){
		audio.volume = audioVolume;
		audio.pitch = 1;
		audio.loop = false;
		audio.clip = passo;
		audio.Play();
	}
	
	public void G2(){
		audio.volume = audioVolume;
		audio.pitch = 1;
		audio.loop = false;
		audio.clip = g2;//mhhhh
		audio.Play();
	}
	
	/// <summary>
	/// Plays the clip held in g1; G2 plays g2.
	/// </summary>
	public void G3(){
		audio.volume = audioVolume;
		audio.pitch = 1;
		audio.loop = false;
		audio.clip = g1;//ehhhh
		audio.Play();
	}
	
	public void Vibration(){
		Handheld.Vibrate();
	}
}
