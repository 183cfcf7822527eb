using UnityEngine;
/// <summary>
/// Plays a looping background clip for the tyrannosaur.
/// </summary>
public class suonobaseRex : MonoBehaviour {
	public AudioClip song; // mette qualsiasi suono al posto di AudioClip, è la variabile.
	// Update is called once per frame
	void Update () {
		if (audio.isPlaying) return; // suona già: non ripartire dall'inizio
		audio.volume = 1f;
		audio.pitch = 1f;
		audio.loop = true;
		// poi metti il  suono aggiunto in clip
		// e infine metti audio per far suonare
		audio.clip = song;
		audio.Play();
	}
}
