using UnityEngine;

public class tonfoSaundBistecca : MonoBehaviour {
	public AudioClip tonfo; // mette qualsiasi suono al posto di AudioClip, è la variabile.
	/// <summary>
	/// The volume stays private and is always 1 unless this class changes it.
	/// </summary>
	private float audioVolume = 1f;
	public void tonfoSound()
	{ // scrivo roarSound
		//  poi imposto il volume
		// pitch è la velocità del suono/livello
		// loop è per la ripetizione
		
		audio.volume = audioVolume;
		audio.pitch = 1f;
		audio.loop = false;
		// poi metti il  suono aggiunto in clip
		// e infine metti audio per far suonare
		audio.clip = tonfo;
		audio.Play();
	}
	
}
