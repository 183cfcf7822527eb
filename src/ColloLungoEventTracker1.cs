/*
 * Shows the colloLungo model while its image target is tracked, and a centered tap button fires
 * the Animator's start trigger. Each found status re-enables the Animator with its idle trigger,
 * resets the model to the pose recorded in Start, restores control and switches child renderers
 * and colliders on. Loss rewinds and stops legacy animations, disables the Animator, hides
 * renderers and colliders and stops child audio. The static control and _tracked flags gate the
 * button and its prompt, and a tap clears control until the next found status.
 */
using UnityEngine;
using System.Collections;

public class ColloLungoEventTracker1 : MonoBehaviour, ITrackableEventHandler 
{
	#region PUBLIC_MEMBER_VARIABLES
    public GameObject colloLungo;
    public GameObject palla;
    public Animator anim;

	#endregion //PUBLIC_MEMBER_VARIABLES

    public static bool control = false;
    public static bool _tracked = false;

    /// <summary>
    /// Trigger names are hashed once, so each SetTrigger call passes an int instead of the string.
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
        // The starting pose is captured before any tracking event, so ResetToSpawn restores the
        // model's placed position and rotation.
        spawnPos = colloLungo.transform.position;
        spawnRot = colloLungo.transform.rotation;
        mTrackableBehaviour = GetComponent<TrackableBehaviour>();
        if (mTrackableBehaviour)
        {
            mTrackableBehaviour.RegisterTrackableEventHandler(this);
        }
        
		// Applies the loss state first, so the scene starts hidden with its Animator disabled.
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
        // Yields once before firing the trigger, so it is set outside the OnGUI call that started
        // the coroutine.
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
        // handler that Start registered on it.
        mTrackableBehaviour.audio.Play();
    }
    
    
    private void OnTrackingLost()
    {
        control = false;

        Animation[] animationComponents = GetComponentsInChildren<Animation>(false);
        foreach (Animation animationComponent in animationComponents)
        {
            animationComponent.animation.Rewind();
            animationComponent.animation.Stop();
        }
        
        // Disabling the Animator freezes the model in its pose until the next find re-enables it.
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
        AudioSource[] audio = GetComponentsInChildren<AudioSource>();
        foreach (AudioSource a in audio)
        {
            a.audio.Stop();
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
            // There is no _tracked check, so each DETECTED or TRACKED status resets the model to
            // spawn and re-enables the tap button.
            OnTrackingFound();
        }
        else
        {
            OnTrackingLost();
        }
    }
}
