using UnityEngine;

/// <summary>
/// Sits on the AR camera and shares the GUI skin and the sizes of the tap button and its hint with
/// every tracker; set in Awake, so they are ready before any tracker draws.
/// </summary>
public class GUIManager : MonoBehaviour
{
	#region PUBLIC_MEMBER_VARIABLES
    public GUISkin skin;
	#endregion //PUBLIC_MEMBER_VARIABLES

    /// <summary>
    /// Static and shared; customStyles[0] is the tap button's style and label the hint's. The
    /// sizes follow the screen: on 1080x1920 the button is 540 by 480 and the hint 120 high.
    /// </summary>
    public static GUISkin _skin;
    public static float _buttonWidth;
    public static float _buttonHeight;
    public static float _labelHeight;



    #region UNTIY_MONOBEHAVIOUR_METHODS
    
    void Awake ()
    {
        _skin = skin;
        _buttonWidth = Screen.width / 2;
        _buttonHeight = Screen.height / 4;
        _labelHeight = Screen.height / 16;
    }
    #endregion //UNTIY_MONOBEHAVIOUR_METHODS
}
