/*
 * Drives the rex model's effects through public methods that act at once when invoked: sounds,
 * device vibration, CameraScreen.shekeraLoLo calls, stopping a particle emitter and crossfading to
 * idle. Every sound method resets volume, pitch and loop and restarts this GameObject's single
 * AudioSource, so the newest call replaces the clip playing. The static flag
 * BigBigRexEventTracker1.control2 is the only outside state it writes.
 */
using UnityEngine;
using System.Collections;
[AddComponentMenu("")]
[RequireComponent(typeof(Thinksquirrel.Utilities.CameraShake))]
public class ActionBigBigRex1 : MonoBehaviour
{	
	public GameObject rex;	
	public AudioSource a;
	public AudioClip urloLungo;
	public AudioClip urloMedio;
	public AudioClip urloPiccolo;
	public AudioClip passo;
	public AudioClip g1;
	public AudioClip g2;
	public AudioClip g3;
	
	private Thinksquirrel.Utilities.CameraShake m_Shake;
	bool m_ShakeGUI = true;
	public GameObject fumowwewewe;
	private float audioVolume = 1f;
	void Start() {
		m_Shake = GetComponent<Thinksquirrel.Utilities.CameraShake>();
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
	
	public void Passo() {
		CameraScreen.shekeraLoLo(true);
		Handheld.Vibrate();
		audio.volume = audioVolume;
		audio.pitch = 1;
		audio.loop = false;
		audio.clip = passo;
		audio.Play();
	  
	}
	public void G3(){
		audio.volume = audioVolume;
		audio.pitch = 1;
		audio.loop = false;
		audio.clip = g1;//ehhhh
		audio.Play();
	}
	public void G1(){
		audio.volume = audioVolume;
		audio.pitch = 1;
		// With loop true, g2 repeats until another sound method here swaps the clip and clears
		// loop.
		audio.loop = true;
		audio.clip = g2;//mhhhh
		audio.Play();
	}
	
   public void stop(){
		// Stops the source on a's GameObject, which ends the G1 loop only when a is this object's
		// own source.
		a.audio.Stop();
	}
	
	public void controlSecondtrue(){
		BigBigRexEventTracker1.control2 = true;
	}
	
	public void Vibration() {
		
	  StartCoroutine("vibr");
	}
	
	/// <summary>
	/// Five vibrations spaced by four 0.5 s waits, about 2 s; started by name in Vibration, so a
	/// rename breaks it.
	/// </summary>
	public IEnumerator vibr(){
		Handheld.Vibrate();
		yield return new WaitForSeconds(0.5f);
		Handheld.Vibrate();
		yield return new WaitForSeconds(0.5f);
		Handheld.Vibrate();
		yield return new WaitForSeconds(0.5f);
		Handheld.Vibrate();
		yield return new WaitForSeconds(0.5f);
		Handheld.Vibrate();
	}
	
	public void StopEmitter(){
		fumowwewewe.particleEmitter.emit = false;
	}
	
	public void crossfadeIdle(){
		rex.animation.CrossFade("idleBother", 0.8f);
	}
	
	public void vibrationUrlo(){
		CameraScreen.shekeraLoLo(false);
	}
}
