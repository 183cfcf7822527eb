using UnityEngine;
[RequireComponent(typeof(Animator))]
public class managerAnimation : MonoBehaviour {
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
		// OnAnimatorMove does nothing until this has run once, because control is part of its
		// outer condition.
		control= true; // condizione su cui si basano gli spawn
		vola.transform.position = spawnPos; // la variabile sarà uguale a posizione e al gameobject
		vola.transform.rotation = spawnRot; // e anche per la rotazione del mio oggetto
	}
	void OnAnimatorMove() {
		Animator the_animator = GetComponent<Animator>();
		// Nothing moves unless the card is tracked and startPosition has armed control.
		if (the_animator && VolatileEventTracker._tracked && control) {
			if (the_animator.GetCurrentAnimatorStateInfo(0).IsName("flystart") && VolatileEventTracker._tracked) {
				newRotation = vola.transform.rotation;
				
				newPosition = vola.transform.position;
				start = the_animator.GetFloat("volastart");
				// Take-off only pushes along z; a "volastart" value of 0.25 gives 4 units per
				// frame.
				newPosition.z += start *16;
				vola.transform.position = newPosition;
				
				
				
			}
			// The yaw is set straight from the "rotfinale" curve, replacing any roll left from
			// "fly2".
			if (the_animator.GetCurrentAnimatorStateInfo(0).IsName("flyend")) {
				rotFinale = the_animator.GetFloat ("rotfinale");
				vola.transform.eulerAngles = new Vector3 (0,rotFinale,0);
				
				}
			if ((the_animator.GetCurrentAnimatorStateInfo(0).IsName("fly1") ||  the_animator.GetCurrentAnimatorStateInfo(0).IsName("fly2") || the_animator.GetCurrentAnimatorStateInfo(0).IsName("fly2 0")) && VolatileEventTracker._tracked) {
				
				yvola = the_animator.GetFloat("yvola");
				
				if(the_animator.GetCurrentAnimatorStateInfo(0).IsName("fly2 0")) {
				
					// Return leg: a floor position is interpolated from the far point
					// spawnposFinale back toward spawnPos by "bum" percent, capped at 100.
					spawnPosAusFin = spawnposFinale;
					
					posizoneFinale = the_animator.GetFloat("bum");
					posizoneFinale +=0.5f;
					if(posizoneFinale >100f)
					{
						posizoneFinale = 100f;
					}
					// For example, spawnPos.x 0 and spawnposFinale.x -2500 with "bum" 39.5 (40
					// after +0.5) give -2500 + 1000 + 0.5 = -1499.5.
					spawnPosAusFin.x += ( spawnPos.x - spawnposFinale.x )/100*posizoneFinale + 0.5f;
					
					// newPosition only jumps forward to the floor, never back, so the creature
					// cannot trail behind the interpolated point.
					if( newPosition.x < spawnPosAusFin.x)
					{
						newPosition = spawnPosAusFin;
					}
				}
				
				
				if (the_animator.GetCurrentAnimatorStateInfo(0).IsName("fly2")  ) {
					volo= the_animator.GetFloat("volo") * 100;
					rot = the_animator.GetFloat("rot");
					// Roll is the negated "volo" curve times 100, so a curve value of 0.2 banks
					// the body -20 degrees on z.
					vola.transform.eulerAngles = new Vector3 (0,rot,-volo);
					newPosition = vola.transform.position;
					
					
					
					
					newPosition.z += yvola *16;
					newPosition.x += yvola *16  ;
				}
				
				
				if (the_animator.GetCurrentAnimatorStateInfo(0).IsName("fly1")) {
					
					newPosition = vola.transform.position;
					
					newPosition.z += yvola *16;
				}
				// The big roar plays once, on the first frame in "fly2"; isOnfly2 is static and
				// never reset in this class.
				if(!isOnfly2){
					if (the_animator.GetCurrentAnimatorStateInfo(0).IsName("fly2")) {
						isOnfly2=true;
						
						PteroRoarSoundBig();
						isOnfly2=true;
					}
				}
				// Written for "fly1", "fly2" and "fly2 0" alike, after the branch for the current
				// state has set newPosition.
				vola.transform.position = newPosition;
				
			}
			
			if (!isOnEnd) {
				if (the_animator.GetCurrentAnimatorStateInfo(0).IsName("flyend")) {
					isOnEnd = true;
				}
			}
			
			// Once "flyend" has been reached, every later tracked frame outside it raises tapit.
			if(isOnEnd){
				if(!the_animator.GetCurrentAnimatorStateInfo(0).IsName("flyend") && VolatileEventTracker._tracked){
					
					VolatileEventTracker.tapit = true;
				}
			}
			if(isOnfly2){
				// Runs once, guarded by first: after leaving "fly2" the creature is moved 2500
				// units along -x to start the return leg from there.
				if(!the_animator.GetCurrentAnimatorStateInfo(0).IsName("fly2") && VolatileEventTracker._tracked && first ==true)
				{
					first = false;
					spawnposFinale = spawnPos;
					spawnposFinale.x-=2500;
					vola.transform.position = spawnposFinale;
					// newPosition is kept in step so the "fly2 0" floor logic starts from the far
					// point.
					newPosition = spawnposFinale;
					
					
				}
			}
			if(isOnfly3){
				if(!the_animator.GetCurrentAnimatorStateInfo(0).IsName("fly2 0") && VolatileEventTracker._tracked && first1 ==true && check ==true )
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
