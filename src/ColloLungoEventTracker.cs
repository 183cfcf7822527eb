/*
 * Shows the colloLungo model while its image target is tracked and offers a tap button that fires
 * the Animator's start trigger. On every found status the Animator is re-enabled and set to idle,
 * the model is moved back to the pose recorded in Start, and child renderers and colliders are
 * turned on. On loss, child audio and legacy animations stop, the Animator is disabled and
 * renderers and colliders go off. The static flags control and _tracked gate the button and its
 * prompt; one tap clears control until the next found status.
 */
using UnityEngine;
using System.Collections;

public class ColloLungoEventTracker : MonoBehaviour, ITrackableEventHandler 
{
	#region PUBLIC_MEMBER_VARIABLES
    public GameObject colloLungo;
    public GameObject palla;
    public Animator anim;
	#endregion //PUBLIC_MEMBER_VARIABLES

    public static bool control = false;
    public static bool _tracked = false;

    /// <summary>
    /// Trigger names are hashed once, so SetTrigger takes an int instead of looking up the string
    /// on each call.
    /// </summary>
    private int inizio = Animator.StringToHash("start");
    private int idle = Animator.StringToHash("idle");
    private int prova = Animator.StringToHash("");

    #region PRIVATE_MEMBER_VARIABLES

    private TrackableBehaviour mTrackableBehaviour;
    private Vector3 spawnPos;
    private Quaternion spawnRot;
    
    #endregion //PRIVATE_MEMBER_VARIABLES



    #region UNTIY_MONOBEHAVIOUR_METHODS
    
    void Start ()
    {
        // The starting pose is recorded before any tracking event, so ResetToSpawn puts the model
        // back where it was placed in the scene.
        spawnPos = colloLungo.transform.position;
        spawnRot = colloLungo.transform.rotation;
        mTrackableBehaviour = GetComponent<TrackableBehaviour>();
        if (mTrackableBehaviour)
        {
            mTrackableBehaviour.RegisterTrackableEventHandler(this);
        }
        
		// Applies the loss state first, so the model starts hidden with its Animator disabled.
		OnTrackingLost();
    }
    
    void OnGUI()
    {
        if ((control == true) && (_tracked == true))
        {
             
            if (GUI.Button(new Rect((Screen.width - GUIManager._buttonWidth) / 2, (Screen.height / 2) - (GUIManager._buttonHeight / 2), GUIManager._buttonWidth, GUIManager._buttonHeight), string.Empty, GUIManager._skin.customStyles[0]))
            {
                control = false;
                StartCoroutine("Action");
            }
        }

        if ((control == true) && (_tracked == true) && (CameraScreen._screen == false))
        {
            GUI.Label(new Rect(0, Screen.height - (GUIManager._labelHeight * 2), Screen.width, GUIManager._labelHeight), "Tap It", GUIManager._skin.label);
        }
    
    }
    
    IEnumerator Action() 
    {
        // Yields once before firing the trigger, so the trigger is set outside the OnGUI call that
        // started the coroutine.
        yield return new WaitForSeconds(0f);
        anim.SetTrigger(inizio);
    }

    void Update()
    {
    }
    #endregion //UNTIY_MONOBEHAVIOUR_METHODS
    
	
	
	#region PRIVATE_METHODS
    
    private void OnTrackingFound()
    {
        anim.enabled = true;
        // The Animator is enabled before the trigger is set, because OnTrackingLost left it
        // disabled.
        anim.SetTrigger(idle);
        ResetToSpawn();
        control = true;

        
        Renderer[] rendererComponents = GetComponentsInChildren<Renderer>();
        Collider[] colliderComponents = GetComponentsInChildren<Collider>();
        Animation[] animationComponents = GetComponentsInChildren<Animation>(false);
        // Enable rendering:
        foreach (Animation animationComponent in animationComponents)
        {
            animationComponent.animation.Rewind();
        }
        foreach (Renderer component in rendererComponents)
        {
            component.enabled = true;
        }
        
        // Enable colliders:
        foreach (Collider component in colliderComponents)
        {
            component.enabled = true;
        }

        _tracked = true;
        // mTrackableBehaviour is non-null here, since this method is reached only through the
        // event handler that Start registered on it.
        mTrackableBehaviour.audio.Play();
    }
    
    
    private void OnTrackingLost()
    {
        control = false;

        Animation[] animationComponents = GetComponentsInChildren<Animation>(false);
        AudioSource[] audio = GetComponentsInChildren<AudioSource>();
        foreach (AudioSource a in audio)
        {
            a.audio.Stop();
        }
        foreach (Animation animationComponent in animationComponents)
        {
            animationComponent.animation.Rewind();
            animationComponent.animation.Stop();
        }
        
        // Disabling the Animator freezes the model in its current pose until the next find
        // re-enables it.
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
        foreach (AudioSource au in audio)
        {
            au.audio.Stop();
        }
    }

    private void ResetToSpawn()
    {
        colloLungo.transform.position = spawnPos;
        colloLungo.transform.rotation = spawnRot;
    }
    #endregion //PRIVATE_METHODS

    public void OnTrackableStateChanged(
                                    TrackableBehaviour.Status previousStatus,
                                    TrackableBehaviour.Status newStatus)
    {
        if (newStatus == TrackableBehaviour.Status.DETECTED ||
            newStatus == TrackableBehaviour.Status.TRACKED)
        {
            // There is no _tracked check, so each DETECTED or TRACKED status snaps the model back
            // to spawn and re-enables the tap button.
            OnTrackingFound();
        }
        else
        {
            OnTrackingLost();
        }
    }
}
