// Stand-in for the SDK's video playback on a target: a device's video player. Nothing is decoded:
// it keeps its state and position, the position advancing with the frames while it plays, and
// prints what a viewer would see happen.
using UnityEngine;

public class VideoPlayerHelper
{
    public enum MediaState { REACHED_END, PAUSED, STOPPED, READY, PLAYING }

    public string name = "video";
    public float length = 10;
    MediaState state = MediaState.READY;
    float position;

    public bool IsPlayableOnTexture() { return true; }
    public MediaState GetStatus() { return state; }
    public float GetCurrentPosition() { return position; }

    public bool Play(bool fullScreen, float seekPosition)
    {
        position = seekPosition;
        state = MediaState.PLAYING;
        Player.Print(name + " plays from " + seekPosition.ToString("0.##") + " s");
        return true;
    }

    public bool Pause()
    {
        if (state == MediaState.PLAYING)
        {
            state = MediaState.PAUSED;
            Player.Print(name + " paused at " + position.ToString("0.##") + " s");
        }
        return true;
    }

    internal void Advance(float seconds)
    {
        if (state != MediaState.PLAYING) return;
        position += seconds;
        if (position < length) return;
        position = length;
        state = MediaState.REACHED_END;
        Player.Print(name + " reached its end");
    }
}

public class VideoPlaybackBehaviour : MonoBehaviour
{
    public readonly VideoPlayerHelper VideoPlayer = new VideoPlayerHelper();

    public VideoPlayerHelper.MediaState CurrentState { get { return VideoPlayer.GetStatus(); } }

    void Awake() { VideoPlayer.name = name; }
    void Update() { VideoPlayer.Advance(Time.deltaTime); }
}
