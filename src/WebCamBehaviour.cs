/*
 * Concrete WebCamAbstractBehaviour; RequireComponent keeps a Camera on its GameObject.
 */
using UnityEngine;

[RequireComponent(typeof(Camera))]
public class WebCamBehaviour : WebCamAbstractBehaviour
{
}
