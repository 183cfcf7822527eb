/*
 * When QCARRuntimeUtilities reports QCAR enabled, removes this object's MeshRenderer and its
 * direct child named Text at Awake.
 */
using UnityEngine;

public class TurnOffWordBehaviour : MonoBehaviour
{
	void Awake()
	{
		if (QCARRuntimeUtilities.IsQCAREnabled())
		{
			MeshRenderer meshRenderer = GetComponent<MeshRenderer>();
			Destroy(meshRenderer);
			
			Transform text = transform.FindChild("Text");
			if (text != null)
				Destroy(text.gameObject);
		}
	}
}
