/*
 * Aligns an AR camera and a tracked target from a camera-to-target pose. One method moves the
 * camera and leaves the target in place; the other moves the target relative to the camera. Both
 * share the static isFoundTracker flag: when it is set, the pose is applied at once and the flag
 * is cleared; otherwise each call eases the transforms toward the computed pose by LerpCoef.
 */
using UnityEngine;

public class TrackablePoseSync : MonoBehaviour {

    /// <summary>
    /// Fraction of the remaining gap closed per eased call. With 0.5 the offset halves each time, 1
    /// snaps straight to the pose, and 0 freezes the transform, since Unity's Lerp clamps to that
    /// range.
    /// </summary>
    public static float LerpCoef = 0.5f;
    
    /// <summary>
    /// Static, so one flag is shared by all instances. Setting it makes the next call of either
    /// method snap, and that call clears it.
    /// </summary>
    public static bool isFoundTracker;

    void PositionCamera (TrackableBehaviour trackableBehaviour, Camera arCamera, QCARManagerImpl.PoseData camToTargetPose)
	{
       
        Debug.Log("== SET POSE");
        
        if (isFoundTracker)
        {
                   
            // The camera pose inverts the camera-to-target pose: rotate by the inverse
            // orientation, negate the position, then carry the result into the target's frame with
            // a 90° turn about Vector3.left.
            arCamera.transform.localPosition =
                trackableBehaviour.transform.rotation * Quaternion.AngleAxis (90, Vector3.left) * Quaternion.Inverse (camToTargetPose.orientation) *
                        -camToTargetPose.position + trackableBehaviour.transform.position;
            arCamera.transform.rotation = 
                  trackableBehaviour.transform.rotation * Quaternion.AngleAxis (90, Vector3.left) * Quaternion.Inverse (camToTargetPose.orientation);
            
            isFoundTracker = false;
            Debug.Log ("== SET POSE");
        }
        else
        {
            arCamera.transform.localPosition =
                    Vector3.Lerp (arCamera.transform.localPosition, trackableBehaviour.transform.rotation * Quaternion.AngleAxis (90, Vector3.left) * Quaternion.Inverse (camToTargetPose.orientation) *
                    -camToTargetPose.position + trackableBehaviour.transform.position , LerpCoef);
            arCamera.transform.rotation =
                    Quaternion.Lerp (arCamera.transform.rotation, trackableBehaviour.transform.rotation * Quaternion.AngleAxis (90, Vector3.left) * Quaternion.Inverse (camToTargetPose.orientation), LerpCoef);
        }
	}

    void PositionTrackable (TrackableBehaviour trackableBehaviour, Camera arCamera, QCARManagerImpl.PoseData camToTargetPose)
    {
       
        if (isFoundTracker)
        {

            trackableBehaviour.transform.position =
               arCamera.transform.TransformPoint(camToTargetPose.position);
            // The 270° turn about Vector3.left undoes the 90° turn used for the camera, so the two
            // methods agree on rotation.
            trackableBehaviour.transform.rotation =
                arCamera.transform.rotation * camToTargetPose.orientation * Quaternion.AngleAxis(270, Vector3.left);
                
            isFoundTracker = false;
            Debug.Log("== SET POSE");
        }
        else
        {
            trackableBehaviour.transform.position =
                   Vector3.Lerp(trackableBehaviour.transform.position, arCamera.transform.TransformPoint(camToTargetPose.position), LerpCoef);
            trackableBehaviour.transform.rotation =
                    Quaternion.Lerp(trackableBehaviour.transform.rotation, arCamera.transform.rotation * camToTargetPose.orientation * Quaternion.AngleAxis(270, Vector3.left), LerpCoef);
        }
    }
}
