/*
 * Runs a tracked dinosaur scene. When the image target is found, every child renderer and collider
 * is switched on and smoke particles start. Two coroutines then play a timed walk-in: footsteps
 * with camera shake and vibration, and grunts in between. After the walk-in the full mesh appears
 * and walk and roar clips are queued. Losing the target stops both coroutines, rewinds animations,
 * hides renderers and colliders and silences child audio. The static flags control and control2
 * decide which centered tap button OnGUI draws: control restarts the walk-in, and control2 plays
 * the next roar.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Thinksquirrel.Utilities;

public class BigBigRexEventTracker : MonoBehaviour, ITrackableEventHandler 
{
	#region PRIVATE_MEMBER_VARIABLES
	
    /// <summary>
    /// Tracker component on this object; if it is missing, no state-change events arrive and the
    /// scene stays in the hidden state Start leaves it in.
    /// </summary>
    private TrackableBehaviour mTrackableBehaviour;
    public static bool tapit;
    public static bool highroarending;
    /// <summary>
    /// True from a found event until a lost one; it gates both buttons, the prompt, each footstep
    /// in Action and the mesh reveal, and keeps repeated found statuses from restarting the
    /// walk-in.
    /// </summary>
    private bool             _tracked     = false;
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
    /// Index of the next roar clip, cycling 0, 1, 2; OnTrackingLost does not touch it, so after a
    /// re-find the cycle resumes where it stopped.
    /// </summary>
    private int roarnum;

    #endregion //MEMBER_VARIABLES
	
	
	#region UNTIY_MONOBEHAVIOUR_METHODS
  
    /// <summary>
    /// Static, so one value is shared by every instance of this class and other classes can set it;
    /// while it is true, OnGUI calls Eat and, when tracked, draws the roar button.
    /// </summary>
    public static bool control2=false;
    /// <summary>
    /// Starts true, but the OnTrackingLost call in Start clears it, and OnTrackingFound raises it
    /// and clears it again before returning, so after a find the walk-in starts by itself and the
    /// button stays hidden until control is set true again.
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
		// audio start off and neither coroutine is running.
		OnTrackingLost();

        m_Shake = GetComponent<CameraShake>();
  

               
    }
    
    void OnGUI()
    {

        if (control2 == true )
            Eat();

        if ((control == true) && (_tracked == true))
        {

            // The button is centered on screen, for example 1080x1920 with a 200x100 button gives
            // x = (1080 - 200) / 2 = 440 and y = 960 - 50 = 910; the roar button below uses the
            // same rectangle.
            if (GUI.Button(new Rect((Screen.width - GUIManager._buttonWidth) / 2, (Screen.height / 2) - (GUIManager._buttonHeight / 2), GUIManager._buttonWidth, GUIManager._buttonHeight), string.Empty, GUIManager._skin.customStyles[0]))
            {
                control = false;
                // Started by name because OnTrackingLost stops them with StopCoroutine(string),
                // which only reaches coroutines started by their string name.
                StartCoroutine("Action");
                StartCoroutine("Action2");

            }
        }

        if ((control2 == true) && (_tracked == true))
        {

            if (GUI.Button(new Rect((Screen.width - GUIManager._buttonWidth) / 2, (Screen.height / 2) - (GUIManager._buttonHeight / 2), GUIManager._buttonWidth, GUIManager._buttonHeight), string.Empty, GUIManager._skin.customStyles[0]))
            {
                // Cleared on tap, so each time the flag is raised allows one roar; clearing it
                // also stops OnGUI from calling Eat.
                control2=false;
                Roar();

            }
        }

        // The "Tap It" prompt shows while either button is enabled, but only when tracked and
        // CameraScreen._screen is false.
        if (control || control2==true)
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
                // CrossFadeQueued appends each clip to play after the one before it ends, so the
                // four idle clips run in order behind whatever is playing.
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
            // Grunts fall between footsteps: Action steps at 0, 1.5, 3.0 and 4.5 seconds and these
            // grunts come at 2.2 and 3.7. All of them play on Audio2, so each new clip cuts off
            // the one before it.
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

            // After the fourth step the walk clip is queued and the full mesh, hidden by
            // OnTrackingFound, is shown; the remaining clips queue behind it and the coroutine
            // ends without waiting for them.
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
            // device, then plays the step clip on Audio2, replacing whatever it was playing.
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
        // Leftover particles are cleared before emission is switched back on, so the smoke starts
        // fresh on every find.
        fumo.particleEmitter.ClearParticles();
        fumo.particleEmitter.emit=true;
        rex.animation.Play("idle_startPosition");
        rex.animation.Stop();
        fumo.SetActive(true);
        control = true; 


            // AlwaysAnimate makes the Animation component keep playing even when its renderers are
            // not visible; OnTrackingLost sets it back to BasedOnRenderers.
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
        // Hidden after the renderer loop, which may have just enabled it; Action shows it again
        // after the fourth footstep.
        rexmesh. renderer.enabled=false;
        _tracked = true;
        Audio1.audio.Play();
        // This undoes the earlier control = true within the same call, so the walk-in starts at
        // once with no tap button; control2 is cleared as well, so the roar button and Eat stay
        // off.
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
        // once tracking is lost.
        StopCoroutine("Action2");
        StopCoroutine("Action");
                fumo.SetActive(false);
        // With BasedOnRenderers, and the renderers switched off below, the rex stops animating
        // while the target is lost.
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

        // Stops every AudioSource under this object, so any step, grunt or start sound playing
        // from those sources is cut off.
        AudioSource[] audio = GetComponentsInChildren<AudioSource>();
        foreach (AudioSource a in audio)
        {
            a.audio.Stop();
        }

        rexmesh.renderer.enabled = false;
    }
    
    #endregion //PRIVATE_METHODS
}
