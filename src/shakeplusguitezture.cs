using UnityEngine;

using Thinksquirrel.Utilities;

[RequireComponent(typeof (CameraShake))]
[AddComponentMenu("")]
public class shakeplusguitezture : MonoBehaviour {




    
    /// <summary>
    /// Static, so each instance overwrites it in Start and the last one to start wins.
    /// </summary>
    public static CameraShake m_Shake;
    
    bool m_ShakeGUI = true;
   

    // Use this for initialization
    void Start () {

        m_Shake = GetComponent<CameraShake>();
        
    }
	
	// Update is called once per frame
	void Update () {


        Vector3 rayon = new Vector3(2f, 0.5f, 10f);
        // Starts a new 0.25 s shake every frame, so the camera keeps shaking while this component
        // is enabled.
        m_Shake.Shake(

             m_Shake.shakeType,      // Shake type
             30,                     // Amount of shake shots. Only for inertial shake type
             Vector3.one,            // Shake magnitude/direction
             rayon,                 // Radius magnitude
             0.25f,                  // Shake duration
             50.0f,                  // How big are the inertial shots. Inertial shake only
             0.2f,                   // Attack duration. Inertial shake only
             1f,                     // Decay duration. Inertial shake only
             true                    // Shakeable component: Camera will break on shake
                                    // if this is set to false
                );

    }
    void OnGUI()
    {
        // Begin and end must take the same branch so the layout calls stay paired. m_ShakeGUI
        // never changes here.
        if (m_ShakeGUI)
        {
            m_Shake.BeginShakeGUILayout();
        }
        else
        {
            GUILayout.BeginArea(new Rect(0, 0, Screen.width, Screen.height));
        }

        if (m_ShakeGUI)
        {
            m_Shake.EndShakeGUILayout();
        }
        else
        {
            GUILayout.EndArea();
        }
    }
   
}
