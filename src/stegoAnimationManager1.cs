/*
 * Moves a second stego object from its Animator state, in the same way as the first but gated by
 * RexEventTracker1._tracked. Awake stores the starting pose for startPosition to restore.
 * OnAnimatorMove reads the state on layer 0 and adds the float "run", times a per-state factor, to
 * x and z; run1, run2 and run3 also set the yaw from "rot1". Both sound methods use one
 * AudioSource, so each call cuts off the clip that was playing before.
 */
using UnityEngine;
[RequireComponent(typeof(Animator))]
public class stegoAnimationManager1 : MonoBehaviour {
	public GameObject stego;
	private Vector3 newPosition;
	private Quaternion newRotation;
	private float ystego;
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
	public AudioClip roar;
	public AudioClip passo;
	
	/// <summary>
	/// The pose is captured before any animation moves the object, so startPosition always resets
	/// to the placed pose.
	/// </summary>
	void Awake () {
		spawnPos = stego.transform.position; // qua le variabili saranno uguali alla mia posizione
		spawnRot = stego.transform.rotation; // e rotazione
	}
	public void startPosition() {
		// control is a static flag, shared by every instance of this class.
		control = true; // condizione su cui si basano gli spawn
		stego.transform.position = spawnPos; // la variabile sarà uguale a posizione e al gameobject
		stego.transform.rotation = spawnRot; // e anche per la rotazione del mio oggetto
	}		
	
	/// <summary>
	/// Unity calls this as the Animator updates. Offsets are added to the current position, so they
	/// accumulate across frames. Only the branch whose name matches the current state runs.
	/// </summary>
	void OnAnimatorMove() {
		Animator the_animator = GetComponent<Animator>();
		if (the_animator && RexEventTracker1._tracked) {
			if (the_animator.GetCurrentAnimatorStateInfo(0).IsName("runfast") && RexEventTracker1._tracked) {
				newPosition = stego.transform.position;
				ystego = the_animator.GetFloat("run");
				rotFinale = the_animator.GetFloat ("rot1") + 90 ;
				newPosition.x += ystego *10;
				newPosition.z += ystego * 8;
				stego.transform.position = newPosition;
			}
			if (the_animator.GetCurrentAnimatorStateInfo(0).IsName("run4") && RexEventTracker1._tracked) {
				newPosition = stego.transform.position;
				ystego = the_animator.GetFloat("run");
				rotFinale = the_animator.GetFloat ("rot1") + 90 ;
				// In this state, run = 0.5 moves the object 5 on x and 3.5 on z.
				newPosition.x += ystego *10;
				newPosition.z += ystego * 7;
				stego.transform.position = newPosition;
			}
			if (the_animator.GetCurrentAnimatorStateInfo(0).IsName("run1") && RexEventTracker1._tracked) {
				newPosition = stego.transform.position;
				ystego = the_animator.GetFloat("run");
				// rot1 = 40 gives 40 / 2 + 60 = 80 degrees of yaw. The x and z rotation are reset
				// to zero.
				rotFinale = the_animator.GetFloat ("rot1") / 2 + 60 ;
				stego.transform.eulerAngles = new Vector3 (0,rotFinale,0);
				newPosition.x += ystego *7;
				newPosition.z += ystego *4;
				stego.transform.position = newPosition;
			}
			if (the_animator.GetCurrentAnimatorStateInfo(0).IsName("run2") && RexEventTracker1._tracked) {
				newPosition = stego.transform.position;
				ystego = the_animator.GetFloat("run");
				rotFinale = the_animator.GetFloat ("rot1") / 2 + 45 ;
				stego.transform.eulerAngles = new Vector3 (0,rotFinale,0);
				
				newPosition.x += ystego *7;
				
				newPosition.z += ystego *4;
				stego.transform.position = newPosition;
			}
			if (the_animator.GetCurrentAnimatorStateInfo(0).IsName("run3") && RexEventTracker1._tracked) {
				newPosition = stego.transform.position;
				ystego = the_animator.GetFloat("run");
				rotFinale = the_animator.GetFloat ("rot1") / 2 + 30 ;
				stego.transform.eulerAngles = new Vector3 (0,rotFinale,0);
				
				newPosition.x += ystego *7;
				
				newPosition.z += ystego *4;
				stego.transform.position = newPosition;
			}
			
		}
	}
	
	public void stegoRoar()
	{
		// scrivo roarSound
		//  poi imposto il volume
		// pitch è la velocità del suono/livello
		// loop è per la ripetizione
		audio.volume = 1f;
		audio.pitch = 1f;
		audio.loop = false;
		// poi metti il  suono aggiunto in clip
		// e infine metti audio per far suonare
		audio.clip = roar;
		audio.Play();
	}
	public void footStego()
	{
		// Lower volume than the roar, played once with no loop.
		audio.volume = 0.23f;
		audio.pitch = 1f;
		audio.loop = false;
		audio.clip = passo;
		audio.Play();
	}
}
