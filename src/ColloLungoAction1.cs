using UnityEngine;
/// <summary>
/// Drives the long-necked creature: stores its spawn pose, restores it on request, plays its sounds
/// and turns it while the "turn_right" state runs.
/// </summary>
public class ColloLungoAction1 : MonoBehaviour {
	private Vector3 newPosition;
	private Quaternion newRotation;
	private float ycollo;
	private float rot;
	private float start;
	private float rotFinale;
	public static bool isOnfly2;
	public static bool isOnEnd;
	public static bool first = true;
	public GameObject collo;
	public static bool control;
	private Vector3 spawnPos;
	private Vector3 spawnpos1;
	private Quaternion spawnRot;
	private Quaternion spawnroot1;
	
	public AudioClip roarSound; // mette qualsiasi suono al posto di AudioClip, è la variabile.
	public AudioClip urloWakeUp;
	public AudioClip mangia;
	public AudioSource a;
	void Awake () {
		// Captured in Awake so startPosition always returns to the pose the object had when the
		// scene loaded, whatever the animation did afterwards.
		spawnPos = collo.transform.position; // qua le variabili saranno uguali alla mia posizione
		spawnRot = collo.transform.rotation; // e rotazione
	}
	public void startPosition() {
		control = true; // condizione su cui si basano gli spawn
		collo.transform.position = spawnPos; // la variabile sarà uguale a posizione e al gameobject
		collo.transform.rotation = spawnRot; // e anche per la rotazione del mio oggetto
	}
	public void roar()
	{
		// This method plays through the assigned AudioSource field a, while the other sound
		// methods use this object's own audio component.
		a.audio.volume = 1f;
		a.audio.pitch = 1f;
		a.audio.loop = false;
		a.audio.clip = roarSound;
		a.audio.Play ();
	}
	public void roarWakeUp()
		{ // scrivo roarSound
		//  poi imposto il volume
		// pitch è la velocità del suono/livello
		// loop è per la ripetizione
		audio.volume = 1f;
		audio.pitch = 1f;
		audio.loop = false;
		// poi metti il  suono aggiunto in clip
		// e infine metti audio per far suonare
		audio.clip = urloWakeUp;
		audio.Play();
	}
	public void mangiaSound()
	{ // scrivo roarSound
		//  poi imposto il volume
		// pitch è la velocità del suono/livello
		// loop è per la ripetizione
		audio.volume = 0.7f;
		audio.pitch = 1f;
		// Looping stays on after this clip, so the eating sound repeats until another method
		// replaces the clip or stops it.
		audio.loop = true;
		// poi metti il  suono aggiunto in clip
		// e infine metti audio per far suonare
		audio.clip = mangia;
		audio.Play();
	}
	
	void OnAnimatorMove() {
		Animator the_animator = (Animator)GetComponent (typeof(Animator));
		if (the_animator.GetCurrentAnimatorStateInfo (0).IsName ("turn_right") && ColloLungoEventTracker1._tracked) {
		
	
			// The animator curve "rot" is divided by 4 and used as an absolute yaw, so a curve
			// value of 360 gives a 90 degree heading.
			rotFinale = the_animator.GetFloat ("rot") /4;
			
			collo.transform.eulerAngles = new Vector3 (0,rotFinale,0);
	Debug.Log ("ROTAZIONE:" + rotFinale);
}
}
}
