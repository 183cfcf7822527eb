using UnityEngine;
using UnityEngine.UI;

using Thinksquirrel.Utilities;

[RequireComponent(typeof(CameraShake))]
[AddComponentMenu("")]
public class shakeGuitezture : MonoBehaviour {

    CameraShake m_Shake;

    /// <summary>
    /// Cleared after the first OnGUI call so the shake fires only once, since OnGUI can run several
    /// times per frame.
    /// </summary>
    private bool first = true; 
    void Start()
    {
        // RequireComponent guarantees a CameraShake on this object.
        m_Shake = GetComponent<CameraShake>();
    }

    void Update()
    {
    }
    void OnGUI()
    {


        if (first) {

            Debug.Log("A");
            Vector3 rayon = new Vector3(2f, 0.5f, 10f);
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

            first = false;
         }
     
    }


}
