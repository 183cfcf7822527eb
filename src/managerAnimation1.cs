using UnityEngine;
[RequireComponent(typeof(Animator))]
public class managerAnimation1 : MonoBehaviour {
	public GameObject vola;
	private Vector3 newPosition;
	private Quaternion newRotation;
	private float yvola;
	private float rot;
	private float start;
	private float rotFinale;
	private float posizoneFinale;
	private float volo;
	public static bool isOnfly2;
	public static bool isOnfly3;
	public static bool isOnEnd;
	public static bool first = true;
	public static bool first1= true;
	public static bool control;
	public static bool check;
	private Vector3 spawnPos;
	private Vector3 spawnposFinale;
	private Vector3 spawnposDifferenza;
	private Vector3 spawnPosAusFin;
	private Quaternion spawnRot;
	private Quaternion spawnroot1;
	public AudioClip roar;
	public AudioClip fly;
	public AudioClip roarBig;
	void Awake () {
		spawnPos = vola.transform.position; // qua le variabili saranno uguali alla mia posizione
		spawnRot = vola.transform.rotation; // e rotazione
	}
	public void startPosition() {
		// Must run before any movement happens, since control gates all of OnAnimatorMove.
		control= true; // condizione su cui si basano gli spawn
		vola.transform.position = spawnPos; // la variabile sarà uguale a posizione e al gameobject
		vola.transform.rotation = spawnRot; // e anche per la rotazione del mio oggetto
	}
	void OnAnimatorMove() {
		Animator the_animator = GetComponent<Animator>();
		if (the_animator && VolatileEventTracker1._tracked && control) {
			if (the_animator.GetCurrentAnimatorStateInfo(0).IsName("flystart") && VolatileEventTracker1._tracked) {
				newRotation = vola.transform.rotation;
				
				newPosition = vola.transform.position;
				start = the_animator.GetFloat("volastart");
				// Take-off moves only along z, 16 units per unit of "volastart".
				newPosition.z += start *16;
				vola.transform.position = newPosition;
				
				
				
			}
			if (the_animator.GetCurrentAnimatorStateInfo(0).IsName("flyend")) {
				rotFinale = the_animator.GetFloat ("rotfinale");
				vola.transform.eulerAngles = new Vector3 (0,rotFinale,0);
				
			}
			if ((the_animator.GetCurrentAnimatorStateInfo(0).IsName("fly1") ||  the_animator.GetCurrentAnimatorStateInfo(0).IsName("fly2") || the_animator.GetCurrentAnimatorStateInfo(0).IsName("fly2 0")) && VolatileEventTracker1._tracked) {
				
				yvola = the_animator.GetFloat("yvola");
				
				// On the way back the floor point moves from spawnposFinale toward spawnPos as
				// "bum" grows, capped at 100 percent.
				if(the_animator.GetCurrentAnimatorStateInfo(0).IsName("fly2 0")) {
					
					spawnPosAusFin = spawnposFinale;
					
					posizoneFinale = the_animator.GetFloat("bum");
					posizoneFinale +=0.5f;
					if(posizoneFinale >100f)
					{
						posizoneFinale = 100f;
					}
					// With spawnPos.x 0 and spawnposFinale.x -4500, "bum" 49.5 (50 after +0.5)
					// gives -4500 + 2250 + 0.5 = -2249.5.
					spawnPosAusFin.x += ( spawnPos.x - spawnposFinale.x )/100*posizoneFinale + 0.5f;
					
					// newPosition is only pulled forward to the floor, never pushed back.
					if( newPosition.x < spawnPosAusFin.x)
					{
						newPosition = spawnPosAusFin;
					}
				}
				
				
				if (the_animator.GetCurrentAnimatorStateInfo(0).IsName("fly2")  ) {
					volo= the_animator.GetFloat("volo") * 100;
					rot = the_animator.GetFloat("rot");
					// Bank angle is -100 times the "volo" curve, applied together with the "rot"
					// yaw.
					vola.transform.eulerAngles = new Vector3 (0,rot,-volo);
					newPosition = vola.transform.position;
					
					
					
					
					newPosition.z += yvola *16;
					newPosition.x += yvola *16  ;
				}
				
				
				if (the_animator.GetCurrentAnimatorStateInfo(0).IsName("fly1")) {
					
					newPosition = vola.transform.position;
					
					newPosition.z += yvola *16;
				}
				// The big roar plays only on the first "fly2" frame, because isOnfly2 stays true
				// afterwards.
				if(!isOnfly2){
					if (the_animator.GetCurrentAnimatorStateInfo(0).IsName("fly2")) {
						isOnfly2=true;
						
						PteroRoarSoundBig();
						isOnfly2=true;
					}
				}
				vola.transform.position = newPosition;
				
			}
			
			if (!isOnEnd) {
				if (the_animator.GetCurrentAnimatorStateInfo(0).IsName("flyend")) {
					isOnEnd = true;
				}
			}
			
			// After "flyend" has been seen, tapit is raised on every tracked frame outside that
			// state.
			if(isOnEnd){
				if(!the_animator.GetCurrentAnimatorStateInfo(0).IsName("flyend") && VolatileEventTracker1._tracked){
					
					VolatileEventTracker1.tapit = true;
				}
			}
			if(isOnfly2){
				// One-shot jump after "fly2": 4500 units along -x, farther than the other flyer's
				// 2500, with the heading forced to 90 degrees.
				if(!the_animator.GetCurrentAnimatorStateInfo(0).IsName("fly2") && VolatileEventTracker1._tracked && first ==true)
				{
					first = false;
					spawnposFinale = spawnPos;
					spawnposFinale.x-=4500;
					vola.transform.position = spawnposFinale;
					newPosition = spawnposFinale;
					vola.transform.eulerAngles = new Vector3 (0,90,0);
					
				}
			}
			if(isOnfly3){
				if(!the_animator.GetCurrentAnimatorStateInfo(0).IsName("fly2 0") && VolatileEventTracker1._tracked && first1 ==true && check ==true )
				{
					
				}
			}
			
		}
	}
	public void PteroRoarSoundBig()
	{ // scrivo roarSound
		//  poi imposto il volume
		// pitch è la velocità del suono/livello
		// loop è per la ripetizione
		audio.volume = 1f;
		audio.pitch = 1f;
		audio.loop = false;
		// poi metti il  suono aggiunto in clip
		// e infine metti audio per far suonare
		audio.clip = roarBig;
		audio.Play();
	}
	public void PteroRoarSound()
	{ // scrivo roarSound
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
	public void PteroFlySound()
	{
		audio.volume = 1f;
		audio.pitch = 1f;
		audio.loop = false;
		// poi metti il  suono aggiunto in clip
		// e infine metti audio per far suonare
		audio.clip = fly;
		audio.Play();
	}
	public void setspawn()	{
		
	}
	
}
