using UnityEngine;
[RequireComponent(typeof(Animator))]
public class animationmanagertrex : MonoBehaviour {
	public GameObject rex;
	private Vector3 newPosition;
	private Quaternion newRotation;
	private float yrex;
	private float rot;
	private float start;
	private float rotFinale;
	public static bool isOnfly2;
	public static bool isOnEnd;
	public static bool first = true;
	public static bool control;
	private Vector3 spawnPos;
	private Vector3 spawnpos1;
	private Quaternion spawnRot;
	private Quaternion spawnroot1;
	
	public AudioClip roarhigh;// mette qualsiasi suono al posto di AudioClip, è la variabile.
	public AudioClip roarbig;
	public AudioClip morso;	
	public AudioClip passo;	
	void Awake () {
		// Stored once at startup so startPosition can undo all the movement applied in
		// OnAnimatorMove.
		spawnPos = rex.transform.position; // qua le variabili saranno uguali alla mia posizione
		spawnRot = rex.transform.rotation; // e rotazione
	}
	public void startPosition() {
		// Arms the check below, so the first frame outside "runFW" after a reset raises
		// RexEventTracker.tapit.
		control = true; // condizione su cui si basano gli spawn
		rex.transform.position = spawnPos; // la variabile sarà uguale a posizione e al gameobject
		rex.transform.rotation = spawnRot; // e anche per la rotazione del mio oggetto
	}		
	
	/// <summary>
	/// Runs each frame the Animator moves; position is read, offset by the "run" curve times a
	/// per-state factor, and written back, so steps accumulate.
	/// </summary>
	void OnAnimatorMove() {
		Animator the_animator = GetComponent<Animator>();
		if (the_animator && RexEventTracker._tracked) {
			if (the_animator.GetCurrentAnimatorStateInfo(0).IsName("runfast") && RexEventTracker._tracked) {
				newPosition = rex.transform.position;
				yrex = the_animator.GetFloat("run");
				// rotFinale is computed in every state but never applied to the transform here.
				rotFinale = the_animator.GetFloat ("rot1") + 90 ;
				// With "run" at 0.5 the creature moves 6 units along x and 6 along z in this
				// frame.
				newPosition.x += yrex *12;
				newPosition.z += yrex * 12;
				rex.transform.position = newPosition;
			}
			if ((the_animator.GetCurrentAnimatorStateInfo(0).IsName("runFW") || the_animator.GetCurrentAnimatorStateInfo(0).IsName("walkFW")) && RexEventTracker._tracked) {
				newPosition = rex.transform.position;
				yrex = the_animator.GetFloat("run");
				rotFinale = the_animator.GetFloat ("rot1") + 90 ;
				newPosition.x += yrex *22;
				// Set while in "runFW" or "walkFW", so leaving those states later triggers the tap
				// request below.
				control = true;
				rex.transform.position = newPosition;
			}
			if (the_animator.GetCurrentAnimatorStateInfo(0).IsName("runFW1") && RexEventTracker._tracked) {
				newPosition = rex.transform.position;
				yrex = the_animator.GetFloat("run");
				rotFinale = the_animator.GetFloat ("rot1") / 2 + 60 ;

				newPosition.x += yrex *7;
				rex.transform.position = newPosition;
			}
			if (the_animator.GetCurrentAnimatorStateInfo(0).IsName("runFW2") && RexEventTracker._tracked) {
				newPosition = rex.transform.position;
				yrex = the_animator.GetFloat("run");
				rotFinale = the_animator.GetFloat ("rot1") / 2 + 45 ;
				newPosition.x += yrex *11;
				rex.transform.position = newPosition;
			}
			if (the_animator.GetCurrentAnimatorStateInfo(0).IsName("run3") && RexEventTracker._tracked) {
				newPosition = rex.transform.position;
				yrex = the_animator.GetFloat("run");
				rotFinale = the_animator.GetFloat ("rot1") / 2 + 30 ;
				newPosition.x += yrex *7;
				newPosition.z += yrex *4;
				rex.transform.position = newPosition;
			}
			// serve per far andare avanti "runFW" e ritornare indietro
			if (control) {
				if (!the_animator.GetCurrentAnimatorStateInfo (0).IsName ("runFW") && RexEventTracker._tracked) {
					RexEventTracker.tapit = true;
					
					control = false;
				}
			}
			
		}
	}
	public void passoRex()
	{ // scrivo roarSound
		//  poi imposto il volume
		// pitch è la velocità del suono/livello
		// loop è per la ripetizione
		audio.volume = 1f;
		audio.pitch = 1f;
		audio.loop = false;
		// poi metti il  suono aggiunto in clip
		// e infine metti audio per far suonare
		audio.clip = passo;
		audio.Play();
	}
	public void roarbigevent()
	{ // scrivo roarSound
		//  poi imposto il volume
		// pitch è la velocità del suono/livello
		// loop è per la ripetizione
		audio.volume = 1f;
		audio.pitch = 1f;
		audio.loop = false;
		// poi metti il  suono aggiunto in clip
		// e infine metti audio per far suonare
		audio.clip = roarbig;
		audio.Play();
	}
	public void roarhighevent()
	{ // scrivo roarSound
		//  poi imposto il volume
		// pitch è la velocità del suono/livello
		// loop è per la ripetizione
		audio.volume = 1f;
		audio.pitch = 1f;
		audio.loop = false;
		// poi metti il  suono aggiunto in clip
		// e infine metti audio per far suonare
		audio.clip = roarhigh;
		audio.Play();
	}
	public void biteSound()
	{
		audio.volume = 1f;
		audio.pitch = 1f;
		audio.loop = false;
		// poi metti il  suono aggiunto in clip
		// e infine metti audio per far suonare
		audio.clip = morso;
		audio.Play();
	}
	
}
