/*
 * Runs a tracked dinosaur scene. Finding the image target turns on child renderers, colliders and
 * smoke, then starts two coroutines that play a timed walk-in: footsteps with camera shake and
 * vibration, and grunts in between. After the walk-in the full mesh is revealed and walk and roar
 * clips are queued. Losing the target stops the coroutines, rewinds animations, hides renderers
 * and colliders and stops child audio. Static flags control and control2 choose which centered tap
 * button OnGUI shows: control starts the walk-in again, and control2 plays the next roar in a
 * three-clip cycle.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Thinksquirrel.Utilities;

public class BigBigRexEventTracker1 : MonoBehaviour, ITrackableEventHandler 
{
	#region PRIVATE_MEMBER_VARIABLES
	
    /// <summary>
    /// Tracker component on this object; if it is missing, no state-change events arrive and the
    /// scene keeps the hidden state Start gives it.
    /// </summary>
    private TrackableBehaviour mTrackableBehaviour;
    public static bool tapit;
    public static bool highroarending;
    /// <summary>
    /// True from a found event until a lost one; it gates both buttons, the prompt, each footstep
    /// and the mesh reveal, and blocks restarting the walk-in on repeated found statuses.
    /// </summary>
    private bool             _tracked     = false;
    /// <summary>
    /// Static, so one value is shared by every instance of this class and can be set from other
    /// classes; while it is true, OnGUI calls Eat and, when tracked, draws the roar button.
    /// </summary>
    public static bool control2=false;
    
    public GameObject        rex;
    public GameObject rexmesh;
    public GameObject fumo;
    public AudioClip         clip;
    public AudioClip clip1;
    public AudioClip clip2;
    public AudioSource Audio1;
    public AudioSource Audio2;
    public AudioSource Audio3;
    private bool first=true;
    /// <summary>
    /// Index of the next roar clip, cycling 0, 1, 2; tracking loss leaves it untouched, so a
    /// re-find continues the cycle.
    /// </summary>
    private int roarnum;

    #endregion //MEMBER_VARIABLES
	
	
	#region UNTIY_MONOBEHAVIOUR_METHODS
  
    /// <summary>
    /// Starts true, but the OnTrackingLost call in Start clears it, and OnTrackingFound raises it
    /// and clears it again before returning, so the walk-in starts by itself and the button stays
    /// hidden until control is set true again.
    /// </summary>
    public static bool control = true;
    

    void Start ()
    {
        mTrackableBehaviour = GetComponent<TrackableBehaviour>();
        if (mTrackableBehaviour)
        {
            mTrackableBehaviour.RegisterTrackableEventHandler(this);
        }
        
		// Applies the loss state before any tracking event, so renderers, colliders, smoke and
		// audio start off and no coroutine is running.
		OnTrackingLost();

        m_Shake = GetComponent<CameraShake>();
  

               
    }
    
    void OnGUI()
    {

        if (control2 == true)
            Eat();

        if ((control == true) && (_tracked == true))
        {

            // The button is centered on screen, for example 1080x1920 with a 200x100 button gives
            // x = (1080 - 200) / 2 = 440 and y = 960 - 50 = 910; the roar button uses the same
            // rectangle.
            if (GUI.Button(new Rect((Screen.width - GUIManager._buttonWidth) / 2, (Screen.height / 2) - (GUIManager._buttonHeight / 2), GUIManager._buttonWidth, GUIManager._buttonHeight), string.Empty, GUIManager._skin.customStyles[0]))
            {
                control = false;
                StartCoroutine("Action");
                // Started by name so that OnTrackingLost can end them with StopCoroutine(string),
                // which only stops coroutines started by name.
                StartCoroutine("Action2");

            }
        }

        if ((control2 == true) && (_tracked == true))
        {

            if (GUI.Button(new Rect((Screen.width - GUIManager._buttonWidth) / 2, (Screen.height / 2) - (GUIManager._buttonHeight / 2), GUIManager._buttonWidth, GUIManager._buttonHeight), string.Empty, GUIManager._skin.customStyles[0]))
            {
                // Cleared on tap, so each raise of the flag allows one roar; clearing it also
                // stops OnGUI from calling Eat.
                control2 = false;
                Roar();

            }
        }

        // The "Tap It" prompt shows while either button is enabled, only when tracked and
        // CameraScreen._screen is false.
        if (control || control2 == true)
        {
            if ((_tracked == true) && (CameraScreen._screen == false))
            {
                GUI.Label(new Rect(0, Screen.height - (GUIManager._labelHeight * 2), Screen.width, GUIManager._labelHeight), "Tap It", GUIManager._skin.label);
            }
        }
    
    }
    #endregion //UNTIY_MONOBEHAVIOUR_METHODS
    
	
	
	#region PUBLIC_MEMBER_VARIABLES
        public void Eat()
        {
            if (control2 == true)
            {
                // CrossFadeQueued adds each clip to play after the one before it ends, so the four
                // idle clips run in order behind the current clip.
                rex.animation.CrossFadeQueued("idle", 0.1f);
                rex.animation.CrossFadeQueued("idleAct");
                rex.animation.CrossFadeQueued("idle");
                rex.animation.CrossFadeQueued("idleBother");
                first = false;
            }
        }

        public void Roar()
        {
            // Wraps after the third roar: calls one to three play roarHigh, roarThreat and
            // blendRoar and leave roarnum at 3; the fourth call resets it to 0, plays roarHigh and
            // leaves 1.
            if (roarnum==3)
            {
                roarnum = 0;
            }
            if (roarnum == 0)
            {
                rex.animation.CrossFade("roarHigh", 0.5f);
            }
            else if (roarnum == 1)
            {
                rex.animation.CrossFade("roarThreat", 0.5f);
            }
            else if (roarnum == 2)
            {
                rex.animation.CrossFade("blendRoar", 0.5f);
            }
            
            roarnum++;
        }

        IEnumerator Action2()
        {
            // Grunts come at 2.2 and 3.7 seconds, between Action's steps at 0, 1.5, 3.0 and 4.5.
            // Every sound uses Audio2, so each clip cuts off the one before it.
            yield return new WaitForSeconds(2.2f);
            Grunt(clip1);
            yield return new WaitForSeconds(1.5f);
            Grunt(clip1);
        }

        IEnumerator Action()
        {
            // Each step is skipped if tracking has been lost by the time the coroutine resumes.
            if (_tracked == true)
                Passo(clip);
            yield return new WaitForSeconds(1.5f);
            if (_tracked == true)
                Passo(clip);
            yield return new WaitForSeconds(1.5f);
            if (_tracked == true)
                Passo(clip);
            yield return new WaitForSeconds(1.5f);
            if (_tracked == true)
                Passo(clip);

            // After the fourth step the walk clip is queued and the full mesh, hidden on find, is
            // shown; the later clips queue behind it and the coroutine ends without waiting for
            // them.
            rex.animation.CrossFadeQueued("walkFW",0.1f);
            if (_tracked == true)
                rexmesh.renderer.enabled = true;
            if (_tracked == true)
                Passo(clip);
            
            rex.animation.CrossFadeQueued("walkFW_1");
            rex.animation.CrossFadeQueued("idleBother");
            rex.animation.CrossFadeQueued("roarThreat");
        }

        public void Grunt(AudioClip clip)
        {
            // The source settings are set again on every call because Audio2 is shared with Passo;
            // with loop off the clip plays once.
            Audio2.audio.volume = 1f;
            Audio2.audio.pitch = 1f;
            Audio2.audio.loop = false;
            Audio2.audio.clip = clip;
            Audio2.audio.Play();
        }

        public void Passo(AudioClip clip)
        {
            // Each footstep shakes the camera through CameraScreen and vibrates the handheld
            // device, then plays the step clip on Audio2, replacing any clip it was playing.
            CameraScreen.shekeraLoLo(true);
            Handheld.Vibrate();
            Audio2.audio.volume = 1f;
            Audio2.audio.pitch = 1f;
            Audio2.audio.loop = false;
            Audio2.audio.clip = clip;
            Audio2.audio.Play();
        }
    #endregion //PUBLIC_MEMBER_VARIABLES
	
	
    #region PUBLIC_METHODS
    
    /// <summary>
    /// Implementation of the ITrackableEventHandler function called when the
    /// tracking state changes.
    /// </summary>
    public void OnTrackableStateChanged(
                                    TrackableBehaviour.Status previousStatus,
                                    TrackableBehaviour.Status newStatus)
    {
        if (newStatus == TrackableBehaviour.Status.DETECTED ||
            newStatus == TrackableBehaviour.Status.TRACKED)
        {
            // DETECTED then TRACKED is one find: the walk-in starts only once.
            if (_tracked == false)
                OnTrackingFound();
        }
        else
        {
            OnTrackingLost();
        }
    }

    #endregion //PUBLIC_METHODS
	
	

    #region PRIVATE_METHODS
    private CameraShake m_Shake;
    private bool m_ShakeGUI = true;

    private void OnTrackingFound()
    {
        // Leftover particles are cleared before emission is switched back on, so each find starts
        // the smoke fresh.
        fumo.particleEmitter.ClearParticles();
        fumo.particleEmitter.emit=true;
        rex.animation.Play("idle_startPosition");
        rex.animation.Stop();
        fumo.SetActive(true);
        control = true; 


            // AlwaysAnimate keeps the Animation component playing even when its renderers are not
            // visible; OnTrackingLost sets it back to BasedOnRenderers.
            rex.animation.cullingType=AnimationCullingType.AlwaysAnimate; 
        Renderer[] rendererComponents = GetComponentsInChildren<Renderer>();
        Collider[] colliderComponents = GetComponentsInChildren<Collider>();
        Animation[] animationComponents = GetComponentsInChildren<Animation>(false);
        // Enable rendering:
        foreach (Animation animationComponent in animationComponents)
        {
            animationComponent .animation.Rewind();
        }
        foreach (Renderer component in rendererComponents)
        {
            component.enabled = true;
        }
        // Enable colliders:
        rex.animation.Play("idle_startPosition");
        foreach (Collider component in colliderComponents)
        {
            component.enabled = true;
        }
        // Hidden after the renderer loop, which may have just enabled it; Action reveals it after
        // the fourth footstep.
        rexmesh. renderer.enabled=false;
        _tracked = true;
        Audio1.audio.Play();
        // This undoes the earlier control = true in the same call, so the walk-in begins at once
        // with no tap button; control2 is cleared too, keeping the roar button and Eat off.
        control = false;
        StartCoroutine("Action");
        StartCoroutine("Action2");
        control2 = false;
    }
    
    
    private void OnTrackingLost()
    {
        fumo.particleEmitter.ClearParticles();
        control = false;
        // Stopping both coroutines by name ends any pending footsteps, grunts and the mesh reveal
        // after loss.
        StopCoroutine("Action2");
        StopCoroutine("Action");
                fumo.SetActive(false);
        // With BasedOnRenderers, and the renderers disabled below, the rex stops animating while
        // the target is lost.
        rex.animation.cullingType = AnimationCullingType.BasedOnRenderers; 
        Animation[] animationComponents = GetComponentsInChildren<Animation>(false);
        foreach (Animation animationComponent in animationComponents)
        {
            animationComponent .animation.Rewind();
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
        
        _tracked = false; 

        // Stops every AudioSource under this object, cutting any step, grunt or start sound
        // playing from those sources.
        AudioSource[] audio = GetComponentsInChildren<AudioSource>();
        foreach (AudioSource a in audio)
        {
            a.audio.Stop();
        }

        rexmesh.renderer.enabled = false;
    }
    
    #endregion //PRIVATE_METHODS
}
