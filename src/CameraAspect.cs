/*
 * Forces this object's camera to a 1.5 width-to-height aspect ratio when it starts.
 */
using UnityEngine;

public class CameraAspect : MonoBehaviour
{
    private void Start ()
    {
        camera.aspect = 1.5f;
    }
}
