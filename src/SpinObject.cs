using System;
using UnityEngine;

[System.Serializable]
public class SpinObject : UnityEngine.MonoBehaviour
{
    public int rotX = 1;
    public int rotY;
    public int rotZ;

    void Start()
    {
    }

    void Update()
    {
        // Rotation is applied per frame and not scaled by time, so the spin speed follows the
        // frame rate.
        transform.Rotate(new UnityEngine.Vector3((float)(rotX), (float)(rotY), (float)(rotZ)));
    }
}
