/*
 * Plays the rex sounds on the AudioSource that RequireComponent keeps on this GameObject, vibrates
 * the device, and on RoarThreat hides rexSmall and raises RexEventTracker.control. Each sound
 * method resets volume, pitch and loop and restarts the source, cutting off the clip before.
 */
using UnityEngine;

[RequireComponent (typeof(AudioSource))]
public class ActionTrexSmall : MonoBehaviour {
	
	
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
        rexSmall.SetActive(false);
		RexEventTracker.control = true;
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
	
	public void G3(){
		// G3 plays g1 at a fixed 0.2 rather than audioVolume, which stays 1 in this class.
		audio.volume = 0.2f;
		audio.pitch = 1;
		audio.loop = false;
		audio.clip = g1;//ehhhh
		audio.Play();
	}
	
	public void Vibration(){
		Handheld.Vibrate();
	}
}
