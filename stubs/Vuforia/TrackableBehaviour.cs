// Stand-in for the Vuforia (QCAR) SDK: image targets, their tracking state and the manager that
// places them from the camera's poses. No camera image is read: the host tells a target its new
// status (SetStatus) and gives the poses of tracked targets (QCARManagerImpl.UpdatePose).
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public interface ITrackableEventHandler
{
    void OnTrackableStateChanged(TrackableBehaviour.Status previousStatus, TrackableBehaviour.Status newStatus);
}

public class TrackableBehaviour : MonoBehaviour
{
    public enum Status { NOT_FOUND, DETECTED, TRACKED }

    public string TrackableName;
    public Status CurrentStatus { get; private set; }
    readonly List<ITrackableEventHandler> handlers = new List<ITrackableEventHandler>();

    public void RegisterTrackableEventHandler(ITrackableEventHandler handler)
    {
        handlers.Add(handler);
    }

    /// <summary>The tracker's call: each registered handler is told of a change of status.</summary>
    public void SetStatus(Status newStatus)
    {
        Status previous = CurrentStatus;
        if (previous == newStatus) return;
        CurrentStatus = newStatus;
        if (previous == Status.NOT_FOUND) TrackablePoseSync.isFoundTracker = true;
        foreach (ITrackableEventHandler handler in handlers.ToArray())
            handler.OnTrackableStateChanged(previous, newStatus);
    }
}

public static class QCARRuntimeUtilities
{
    /// <summary>True while the player runs, as on a device.</summary>
    public static bool IsQCAREnabled() { return true; }
}

public class QCARManagerImpl
{
    public struct PoseData
    {
        public Vector3 position;
        public Quaternion orientation;
    }

    /// <summary>CAMERA: the camera stays and the targets move; TARGET: the camera moves.</summary>
    public enum WorldCenterMode { CAMERA, TARGET }

    public static WorldCenterMode WorldCenter = WorldCenterMode.CAMERA;

    /// <summary>Hands a tracked target's camera-to-target pose to the scene's TrackablePoseSync on the AR camera.</summary>
    public static void UpdatePose(TrackableBehaviour target, PoseData camToTargetPose)
    {
        if (target.CurrentStatus == TrackableBehaviour.Status.NOT_FOUND) return;
        string method = WorldCenter == WorldCenterMode.CAMERA ? "PositionTrackable" : "PositionCamera";
        foreach (TrackablePoseSync sync in (TrackablePoseSync[])Object.FindObjectsOfType(typeof(TrackablePoseSync)))
            typeof(TrackablePoseSync).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(sync, new object[] { target, sync.GetComponent<Camera>(), camToTargetPose });
    }
}

public abstract class UserDefinedTargetBuildingAbstractBehaviour : MonoBehaviour { }
public abstract class VirtualButtonAbstractBehaviour : MonoBehaviour { }
public abstract class WebCamAbstractBehaviour : MonoBehaviour { }
public abstract class WordAbstractBehaviour : MonoBehaviour { }
