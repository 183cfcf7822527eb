using UnityEngine;
using System.Collections;

/// <summary>
/// Same as VolatileEventTracker for the second pterodactyl card, with its own static flags; the
/// tap is offered again once managerAnimation1 raises tapit after "flyend".
/// </summary>
public class VolatileEventTracker1 : MonoBehaviour, ITrackableEventHandler 
{
	#region PUBLIC_MEMBER_VARIABLES
    public GameObject vola;
    public Animator anim;
	#endregion //PUBLIC_MEMBER_VARIABLES

    /// <summary>
    /// Static and shared with managerAnimation1; the tap button and hint appear only while both
    /// control and _tracked are true.
    /// </summary>
    public static bool control = false;
    public static bool _tracked = false;
    public static bool tapit = false;

    private int inizio = Animator.StringToHash("start");
    private int idle = Animator.StringToHash("idle");

    #region PRIVATE_MEMBER_VARIABLES

    private TrackableBehaviour mTrackableBehaviour;
    private Vector3 spawnPos;
    private Quaternion spawnRot;
    
    #endregion //PRIVATE_MEMBER_VARIABLES



    #region UNTIY_MONOBEHAVIOUR_METHODS
    
    void Start ()
    {
        // Spawn pose captured before anything can move the pterodactyl, so each find puts it back.
        spawnPos = vola.transform.position;
        spawnRot = vola.transform.rotation;
        mTrackableBehaviour = GetComponent<TrackableBehaviour>();
        if (mTrackableBehaviour)
        {
            mTrackableBehaviour.RegisterTrackableEventHandler(this);
        }
        
		// Starts hidden and silent until the target is found.
		OnTrackingLost();
    }
    
    void OnGUI()
    {
        if ((control == true) && (_tracked == true))
        {
             
            if (GUI.Button(new Rect((Screen.width - GUIManager._buttonWidth) / 2, (Screen.height / 2) - (GUIManager._buttonHeight / 2), GUIManager._buttonWidth, GUIManager._buttonHeight), string.Empty, GUIManager._skin.customStyles[0]))
            {
                control = false;
                tapit = false;
                // managerAnimation1 never resets its flight flags; reset here, a new flight plays like
                // the first: the big roar once in "fly2", the jump after it, no tap before "flyend".
                managerAnimation1.isOnfly2 = false;
                managerAnimation1.isOnEnd = false;
                managerAnimation1.first = true;
                anim.SetTrigger(inizio);
            }
        }

        if ((control == true) && (_tracked == true) && (CameraScreen._screen == false))
        {
            GUI.Label(new Rect(0, Screen.height - (GUIManager._labelHeight * 2), Screen.width, GUIManager._labelHeight), "Tap It", GUIManager._skin.label);
        }
    
    }

    void Update()
    {
        // Raised by managerAnimation1 on every tracked frame after "flyend"; the tap is offered again.
        if (tapit == true)
        {
            tapit = false;
            control = true;
        }
    }
    #endregion //UNTIY_MONOBEHAVIOUR_METHODS
    
	
	
	#region PRIVATE_METHODS
    
    private void OnTrackingFound()
    {
        anim.enabled = true;
        anim.SetTrigger(idle);
        ResetToSpawn();
        control = true;

        
        Renderer[] rendererComponents = GetComponentsInChildren<Renderer>();
        Collider[] colliderComponents = GetComponentsInChildren<Collider>();
        // Enable rendering:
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
        mTrackableBehaviour.audio.Play();
    }
    
    
    private void OnTrackingLost()
    {
        control = false;
        _tracked = false;

        Animation[] animationComponents = GetComponentsInChildren<Animation>(false);
        foreach (Animation animationComponent in animationComponents)
        {
            animationComponent.animation.Rewind();
            animationComponent.animation.Stop();
        }
        
        // Freezes the pterodactyl while hidden; re-enabled on the next find.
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

        AudioSource[] audio = GetComponentsInChildren<AudioSource>();
        foreach (AudioSource a in audio)
        {
            a.audio.Stop();
        }
    }

    private void ResetToSpawn()
    {
        vola.transform.position = spawnPos;
        vola.transform.rotation = spawnRot;
    }
    #endregion //PRIVATE_METHODS

    public void OnTrackableStateChanged(
                                    TrackableBehaviour.Status previousStatus,
                                    TrackableBehaviour.Status newStatus)
    {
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
