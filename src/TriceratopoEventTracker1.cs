/*
 * Shows this object's children and offers a centred tap button while the card is tracked. Tapping
 * plays the triceratops clip and takes the button away until the next find. State lives in four
 * static flags: control (tap offered), _tracked, vetroRotto (glass texture drawn) and repair (a
 * request cleared in Update). OnTrackableStateChanged sends DETECTED and TRACKED to
 * OnTrackingFound and every other status to OnTrackingLost, which clears all four flags, rewinds
 * and stops animations, stops audio and hides renderers and colliders.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Same as TriceratopoEventTracker for the second triceratops card, with its own static flags;
/// ActionTriceratopo1 raises them.
/// </summary>
public class TriceratopoEventTracker1 : MonoBehaviour, ITrackableEventHandler 
{
	#region PUBLIC_MEMBER_VARIABLES
    public GameObject tric;
    public Texture2D vetro;
	#endregion //PUBLIC_MEMBER_VARIABLES

    /// <summary>
    /// Static and shared; ActionTriceratopo1 raises vetroRotto when the glass breaks and repair when
    /// it is mended.
    /// </summary>
    public static bool control = false;
    public static bool _tracked = false;
    public static bool vetroRotto = false;
    public static bool repair = false;

    #region PRIVATE_MEMBER_VARIABLES

    private TrackableBehaviour mTrackableBehaviour;
    
    #endregion //PRIVATE_MEMBER_VARIABLES



    #region UNTIY_MONOBEHAVIOUR_METHODS
    
    void Start ()
    {
        mTrackableBehaviour = GetComponent<TrackableBehaviour>();
        if (mTrackableBehaviour)
        {
            mTrackableBehaviour.RegisterTrackableEventHandler(this);
        }
        
		// Because the flags are static, this also clears values left over from an earlier
		// instance, so the model starts hidden until the first detection.
		OnTrackingLost();
    }
    
    void OnGUI()
    {
        // The broken glass covers the whole screen until Repair.
        if (vetroRotto == true)
        {
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), vetro);
        }

        if ((control == true) && (_tracked == true))
        {
             
            // Centres the button: for an 800 by 600 screen and a 200 by 100 button, the rect
            // starts at 300, 250.
            if (GUI.Button(new Rect((Screen.width - GUIManager._buttonWidth) / 2, (Screen.height / 2) - (GUIManager._buttonHeight / 2), GUIManager._buttonWidth, GUIManager._buttonHeight), string.Empty, GUIManager._skin.customStyles[0]))
            {
                // Only OnTrackingFound sets control back to true, so a card gets one charge per
                // find.
                control = false;
                // The charge is the scene's clip on the triceratops; its events call Vetro, Repair,
                // IdleAfter and the sounds.
                tric.animation.Play();
            }
        }

        // Puts the hint two label heights above the bottom: for a 600-pixel screen and 40-pixel
        // labels, y is 520. It is hidden while CameraScreen._screen is true.
        if ((control == true) && (_tracked == true) && (CameraScreen._screen == false))
        {
            GUI.Label(new Rect(0, Screen.height - (GUIManager._labelHeight * 2), Screen.width, GUIManager._labelHeight), "Tap It", GUIManager._skin.label);
        }
    
    }

    void Update()
    {
        // Raised by ActionTriceratopo1.Repair; the glass goes.
        if (repair == true)
        {
            // Clearing repair in the same frame means each request acts once; from the next OnGUI
            // the glass texture is no longer drawn.
            repair = false;
            vetroRotto = false;
        }
    }
    #endregion //UNTIY_MONOBEHAVIOUR_METHODS
    
	
	
	#region PRIVATE_METHODS
    
    private void OnTrackingFound()
    {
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
        // Losing the card also drops the broken glass and any pending repair.
        control = false;
        _tracked = false;
        vetroRotto = false;
        repair = false;

        // Inactive children are skipped. Rewind before Stop makes the next tap play the clip from
        // its start.
        Animation[] animationComponents = GetComponentsInChildren<Animation>(false);
        foreach (Animation animationComponent in animationComponents)
        {
            animationComponent.animation.Rewind();
            animationComponent.animation.Stop();
        }
        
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

        // The search includes this object, so the audio started in OnTrackingFound is stopped here
        // too.
        AudioSource[] audio = GetComponentsInChildren<AudioSource>();
        foreach (AudioSource a in audio)
        {
            a.audio.Stop();
        }
    }
    #endregion //PRIVATE_METHODS

    public void OnTrackableStateChanged(
                                    TrackableBehaviour.Status previousStatus,
                                    TrackableBehaviour.Status newStatus)
    {
        // A change from DETECTED to TRACKED runs OnTrackingFound again, which sets control to true
        // and replays the audio, so the tap can return without the card being lost.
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
