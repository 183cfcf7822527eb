/*
 * Restores collo to the pose cached in Awake, plays roar on the source a points at and wake-up and
 * eating sounds on this GameObject's own source, and, while this object's Animator is in
 * turn_right and ColloLungoEventTracker._tracked holds, turns collo from the Animator float rot.
 */
using UnityEngine;

public class ColloLungoAction : MonoBehaviour {
	
	private Vector3 newPosition;
	private Quaternion newRotation;
	private float ycollo;
	private float rot;
	private float start;
	private float rotFinale;
	public static bool first = true;
	public static bool isOnfly2;
	public static bool isOnEnd;
	
	public static bool control;
	
	private Vector3 spawnPos;
	private Vector3 spawnpos1;
	private Quaternion spawnRot;
	private Quaternion spawnroot1;
	
	public AudioClip roarSound;
	public AudioClip urloWakeUp;
	public AudioClip mangia;
	
	public AudioSource a;
	public GameObject collo;
	
	void Awake()
	{
	  // Cached once in Awake, so startPosition returns collo to its world pose at load, not to any
	  // later pose.
	  spawnPos = collo.transform.position;
	  spawnRot = collo.transform.rotation;
	  
		
	}
	
	public void startPosition() {
		control = true;
		collo.transform.position = spawnPos;
		collo.transform.rotation = spawnRot;
	}
	
	
	public void roar(){
		a.audio.volume = 1f;
		a.audio.pitch = 1f;
		a.audio.loop = false;
		a.audio.clip = roarSound;
		a.audio.Play();
	}
	public void roarWakeUp(){
		audio.volume = 1f;
		audio.pitch = 1;
		audio.loop = false;
		audio.clip = urloWakeUp;
		audio.Play();
	}
	
	public void mangiaSound(){
		audio.volume = 0.7f;
		audio.pitch = 1;
		audio.loop = true;
		audio.clip = mangia;
		audio.Play();
	}
	
	
	void OnAnimatorMove ()
	{
		Animator _animator = GetComponent<Animator>();
		
		if(_animator.GetCurrentAnimatorStateInfo(0).IsName("turn_right")){
			if(ColloLungoEventTracker._tracked){
				// A quarter of rot becomes collo's absolute yaw with pitch and roll zeroed; rot
				// 180 gives 45 degrees.
				rotFinale = _animator.GetFloat("rot") / 4;
			collo.transform.eulerAngles = new Vector3(0, rotFinale, 0);
				Debug.Log("ROTAZIONE:"+rotFinale);
			
			}
			
		}
	}
}
