/*
 * Shows or hides the second raptor card's creatures as its image target is found or lost, and
 * offers a tap button while it is tracked. A tap shows the steak, plays the ball's clip and, once
 * that clip's length has passed, fires the raptor's start_action trigger. Start saves the raptor's
 * spawn pose, registers for tracking events and runs the lost path, so the card starts hidden and
 * silent with its Animator off. The static control and _tracked flags gate the button and its
 * hint. In this file only a find sets control true again.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Same as RaptorEventTracker for the second raptor card, with its own static flags; a loss resets
/// ActionRaptor1's counter and leaves ActionRaptor's alone.
/// </summary>
public class RaptorEventTracker1 : MonoBehaviour, ITrackableEventHandler 
{
	#region PUBLIC_MEMBER_VARIABLES
    public GameObject raptor;
    public GameObject palla;
    public GameObject bistecca;
    public Animator anim;
	#endregion //PUBLIC_MEMBER_VARIABLES

    /// <summary>
    /// Static, so every instance shares one value. It is true from a find until the next tap or
    /// loss.
    /// </summary>
    public static bool control = false;
    public static bool _tracked = false;

    private int inizio = Animator.StringToHash("start_action");
    private int idle = Animator.StringToHash("idle");
    private int prova = Animator.StringToHash("");

    #region PRIVATE_MEMBER_VARIABLES

    private TrackableBehaviour mTrackableBehaviour;
    /// <summary>
    /// Captured in Start, before anything moves the raptor. ResetToSpawn restores it on every find.
    /// </summary>
    private Vector3 spawnPos;
    private Quaternion spawnRot;
    
    #endregion //PRIVATE_MEMBER_VARIABLES



    #region UNTIY_MONOBEHAVIOUR_METHODS
    
    void Start ()
    {
        spawnPos = raptor.transform.position;
        spawnRot = raptor.transform.rotation;
        mTrackableBehaviour = GetComponent<TrackableBehaviour>();
        if (mTrackableBehaviour)
        {
            mTrackableBehaviour.RegisterTrackableEventHandler(this);
        }
        
		// Hides everything at start, as if the card had just been lost, and resets ActionRaptor1's
		// counter.
		OnTrackingLost();
    }
    
    void OnGUI()
    {
        if ((control == true) && (_tracked == true))
        {
             
            // The button is centred. On 1080x1920 it is 540 by 480 at (270, 720).
            if (GUI.Button(new Rect((Screen.width - GUIManager._buttonWidth) / 2, (Screen.height / 2) - (GUIManager._buttonHeight / 2), GUIManager._buttonWidth, GUIManager._buttonHeight), string.Empty, GUIManager._skin.customStyles[0]))
            {
                // Clearing control first removes the button and hint from the next OnGUI, so a
                // second tap cannot start Action again.
                control = false;
                StartCoroutine("Action");
            }
        }

        if ((control == true) && (_tracked == true) && (CameraScreen._screen == false))
        {
            // Keeps the steak hidden while the hint waits for a tap. After a tap, control is
            // false, so Action's steak stays shown.
            if(bistecca.renderer.enabled == true)
                bistecca.renderer.enabled=false;
            GUI.Label(new Rect(0, Screen.height - (GUIManager._labelHeight * 2), Screen.width, GUIManager._labelHeight), "Tap It", GUIManager._skin.label);
        }
    
    }
    
    IEnumerator Action() 
    {
        bistecca.renderer.enabled=true;
        palla.animation.Play("pallaVeloci");
        // Waits the ball's default clip length, 1.2 s in the scene, before the raptor starts.
        yield return new WaitForSeconds(palla.animation.clip.length);
        anim.SetTrigger(inizio);
    }

    void Update()
    {
    }
    #endregion //UNTIY_MONOBEHAVIOUR_METHODS
    
	
	
	#region PRIVATE_METHODS
    
    private void OnTrackingFound()
    {
        // The Animator is turned back on here because the lost path turned it off.
        anim.enabled = true;
        control = true;

        
        Renderer[] rendererComponents = GetComponentsInChildren<Renderer>();
        Collider[] colliderComponents = GetComponentsInChildren<Collider>();
        // Only active Animation components are rewound, so the ball's clip starts from its
        // beginning.
        Animation[] animationComponents = GetComponentsInChildren<Animation>(false);
        // Enable rendering:
        foreach (Animation animationComponent in animationComponents)
        {
            animationComponent.animation.Rewind();
        }
        foreach (Renderer component in rendererComponents)
        {
            // This enables every renderer, including the steak's, which is hidden again further
            // down.
            component.enabled = true;
        }
        
        // Enable colliders:
        foreach (Collider component in colliderComponents)
        {
            component.enabled = true;
        }

        _tracked = true;
        mTrackableBehaviour.audio.Play();
        // The steak is hidden after the renderer loop has re-enabled it. It stays hidden until a
        // tap.
        bistecca.renderer.enabled=false;
        ResetToSpawn();
    }
    
    
    private void OnTrackingLost()
    {
        bistecca.renderer.enabled = false;
        // Resets the counter in ActionRaptor1 so its sequence restarts on the next find.
        ActionRaptor1.wofnum = 0;
        // The idle trigger is set while the Animator is still enabled, before it is turned off
        // below.
        anim.SetTrigger(idle);
        control = false;

        Animation[] animationComponents = GetComponentsInChildren<Animation>(false);
        foreach (Animation animationComponent in animationComponents)
        {
            animationComponent.animation.Rewind();
            animationComponent.animation.Stop();
        }
        
        anim.enabled = false;
        
        // Disable rendering:
        Renderer[] rendererComponents = GetComponentsInChildren<Renderer>();
        Collider[] colliderComponents = GetComponentsInChildren<Collider>();
        foreach (Renderer component in rendererComponents)
        {
            component.enabled = false;
        }
        
        // Disable colliders:
        foreach (Collider component in colliderComponents)
        {
            component.enabled = false;
        }

        _tracked = false;

        // Stops every AudioSource under the card: its theme, the raptor's and the steak's.
        AudioSource[] audio = GetComponentsInChildren<AudioSource>();
        foreach (AudioSource a in audio)
        {
            a.audio.Stop();
        }
    }

    private void ResetToSpawn()
    {
        raptor.transform.position = spawnPos;
        raptor.transform.rotation = spawnRot;
    }
    #endregion //PRIVATE_METHODS

    public void OnTrackableStateChanged(
                                    TrackableBehaviour.Status previousStatus,
                                    TrackableBehaviour.Status newStatus)
    {
        // Only DETECTED and TRACKED count as found. Every other status runs the lost path, even
        // when the card was already lost.
        if (newStatus == TrackableBehaviour.Status.DETECTED ||
            newStatus == TrackableBehaviour.Status.TRACKED)
        {
            OnTrackingFound();
        }
        else
        {
            OnTrackingLost();
        }
    }
}
