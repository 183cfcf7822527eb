using UnityEngine;
using System.Collections;

/// <summary>
/// Sits on the AR camera: a camera button takes a screenshot of the AR view without the hints, an
/// info button shows or hides the info panel, and shekeraLoLo starts and ends the continuous shake.
/// </summary>
[RequireComponent(typeof(shakeplusguitezture))]
public class CameraScreen : MonoBehaviour
{
	#region PUBLIC_MEMBER_VARIABLES

    /// <summary>
    /// Static and shared; true while a screenshot is taken, so the trackers hide "Tap It".
    /// </summary>
    public static bool _screen = false;

    /// <summary>
    /// Static and shared; ScrollBarInfo shows its panel while it is true.
    /// </summary>
    public static bool _info = false;
	#endregion //PUBLIC_MEMBER_VARIABLES

    #region PRIVATE_MEMBER_VARIABLES

    private static shakeplusguitezture mShakePlus;
    private int mShots = 0;
    
    #endregion //PRIVATE_MEMBER_VARIABLES



    #region UNTIY_MONOBEHAVIOUR_METHODS
    
    void Awake ()
    {
        // The continuous shake stays off until the first footstep turns it on.
        mShakePlus = GetComponent<shakeplusguitezture>();
        mShakePlus.enabled = false;
    }

    void OnGUI()
    {
        // The buttons stay out of the screenshot as well.
        if (_screen == true)
            return;

        if (GUI.Button(new Rect(Screen.width - GUIManager._labelHeight, 0, GUIManager._labelHeight, GUIManager._labelHeight), "Camera"))
        {
            _screen = true;
            StartCoroutine("Screenshot");
        }

        if (GUI.Button(new Rect(0, 0, GUIManager._labelHeight, GUIManager._labelHeight), "Info"))
        {
            _info = !_info;
        }
    }

    /// <summary>
    /// The hints go from the next frame; the shot is taken once that frame is drawn, then they come
    /// back.
    /// </summary>
    IEnumerator Screenshot()
    {
        yield return null;
        yield return new WaitForEndOfFrame();
        mShots++;
        Application.CaptureScreenshot("Screenshot" + mShots + ".png");
        _screen = false;
    }
    #endregion //UNTIY_MONOBEHAVIOUR_METHODS



    #region PUBLIC_METHODS

    /// <summary>
    /// True enables shakeplusguitezture, whose Start then runs and whose Update shakes the camera
    /// every frame; false disables it and the last shake fades out.
    /// </summary>
    public static void shekeraLoLo(bool shake)
    {
        mShakePlus.enabled = shake;
    }
    #endregion //PUBLIC_METHODS
}
