/*
 * Shows or hides the child renderers and colliders as a tracked target is detected or lost, and
 * drives a child video player to match. Start registers with the TrackableBehaviour on the same
 * object, then hides everything by running the lost handler. When the target is found, a paused,
 * ready or stopped video resumes from its current position, and a finished one restarts from zero.
 * Any other playing videos in the scene are paused first. After a loss, Update waits until more
 * than two seconds have passed before pausing a still-playing video, coordinating with the
 * handlers through the two flags and the timer.
 */
using UnityEngine;

/// <summary>
/// A custom handler that implements the ITrackableEventHandler interface.
/// </summary>
public class TrackableEventHandler : MonoBehaviour,
ITrackableEventHandler
{
    #region PRIVATE_MEMBER_VARIABLES
    
    private TrackableBehaviour mTrackableBehaviour;
    /// <summary>
    /// Set once tracking is first found, so Update ignores the loss flag raised by the initial hide
    /// in Start.
    /// </summary>
    bool mHasBeenFound = false;
    /// <summary>
    /// True from a loss until tracking returns or the delayed pause in Update has run, so that
    /// check runs once per loss.
    /// </summary>
    bool mLostTracking = false;
    /// <summary>
    /// Reset to zero on each loss and accumulated by Update while a loss is pending.
    /// </summary>
    float mSecondsSinceLost = 0.0f;
    
    #endregion // PRIVATE_MEMBER_VARIABLES
    
    #region UNTIY_MONOBEHAVIOUR_METHODS
    
    void Start()
    {
        mTrackableBehaviour = GetComponent<TrackableBehaviour>();
        if (mTrackableBehaviour)
        {
            mTrackableBehaviour.RegisterTrackableEventHandler(this);
        }
        
        // Hides all child renderers and colliders until the first detection.
        OnTrackingLost();
    }
    
    
    void Update()
    {
        // The timer is tested before it is incremented, so the pause happens on the first frame
        // after the accumulated time exceeds two seconds.
        if (mHasBeenFound && mLostTracking)
        {
            // Try to not pause the video immediately so the user can move the
            // phone around and still see the video playing
            if (mSecondsSinceLost > 2.0f)
            {
                VideoPlaybackBehaviour vpb = GetComponentInChildren<VideoPlaybackBehaviour>();
                if (vpb != null &&
                    vpb.CurrentState == VideoPlayerHelper.MediaState.PLAYING)
                {
                    vpb.VideoPlayer.Pause();
                }
                
                // Clearing the flag stops further checks until the next loss, whether or not a
                // video was paused.
                mLostTracking = false;
            }
            
            mSecondsSinceLost += Time.deltaTime;
        }
    }
    
    #endregion // UNTIY_MONOBEHAVIOUR_METHODS
    
    
    #region ITrackableEventHandler_IMPLEMENTATION
    
    /// <summary>
    /// Implementation of the ITrackableEventHandler function called when the
    /// tracking state changes.
    /// </summary>
    public void OnTrackableStateChanged(
                                        TrackableBehaviour.Status previousStatus,
                                        TrackableBehaviour.Status newStatus)
    {
        // Only DETECTED and TRACKED count as found; every other status is handled as a loss.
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
    #endregion // ITrackableEventHandler_IMPLEMENTATION
    
    
    #region PRIVATE_METHODS
    
    private void OnTrackingFound()
    {
        Renderer[] rendererComponents = GetComponentsInChildren<Renderer>();
        Collider[] colliderComponents = GetComponentsInChildren<Collider>();
        
        foreach(Renderer component in rendererComponents)
        {
            component.enabled = true;
        }

        foreach(Collider component in colliderComponents)
        {
            component.enabled = true;
        }


        Debug.Log("Trackable " + mTrackableBehaviour.TrackableName + " found");
        
        VideoPlaybackBehaviour vpb = GetComponentInChildren<VideoPlaybackBehaviour>();
        // Only videos playable on a texture are started here; others are left untouched.
        if (vpb != null && vpb.VideoPlayer.IsPlayableOnTexture())
        {
            // If the video is playable as a texture, we don't require full-screen playback,
            // and we check the status - we start playing automatically if status is ready (i.e. prepared)
            VideoPlayerHelper.MediaState state = vpb.VideoPlayer.GetStatus();
            
            if (state == VideoPlayerHelper.MediaState.PAUSED || state == VideoPlayerHelper.MediaState.READY || state == VideoPlayerHelper.MediaState.STOPPED)
            {
                PauseOtherVideos(vpb);
                
                // Resumes from the position the player reports, so a paused video continues where
                // it stopped.
                vpb.VideoPlayer.Play(false, vpb.VideoPlayer.GetCurrentPosition());
            }
            else if (state == VideoPlayerHelper.MediaState.REACHED_END)
            {
                PauseOtherVideos(vpb);
                
                // A video that reached its end restarts from the beginning.
                vpb.VideoPlayer.Play(false, 0.0f);
            }
        }
        
        // Clearing the loss flag cancels a pending delayed pause, so a loss shorter than two
        // seconds leaves the video playing.
        mHasBeenFound = true;
        mLostTracking = false;
    }
    

    private void OnTrackingLost()
    {
        Renderer[] rendererComponents = GetComponentsInChildren<Renderer>();
        Collider[] colliderComponents = GetComponentsInChildren<Collider>();

        foreach(Renderer component in rendererComponents)
        {
            component.enabled = false;
        }
        
        foreach(Collider component in colliderComponents)
        {
            component.enabled = false;
        }

        Debug.Log("Trackable " + mTrackableBehaviour.TrackableName + " lost");
        
        mLostTracking = true;
        mSecondsSinceLost = 0.0f;
    }
    

    private void PauseOtherVideos(VideoPlaybackBehaviour currentVideo)
    {
        // Searches every loaded object of this type, so videos on other targets do not keep
        // playing alongside the one being started.
        VideoPlaybackBehaviour[] vpbs = (VideoPlaybackBehaviour[]) Object.FindObjectsOfType(typeof(VideoPlaybackBehaviour));
        foreach (VideoPlaybackBehaviour vpb in vpbs)
        {
            if (vpb != currentVideo && vpb.CurrentState == VideoPlayerHelper.MediaState.PLAYING)
            {
                vpb.VideoPlayer.Pause();
            }
        }
    }
    
    #endregion // PRIVATE_METHODS
}
