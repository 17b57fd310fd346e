/*
 * Spins its object each frame by rotX, rotY and rotZ degrees about local axes.
 */
using System;
using UnityEngine;

[Serializable]
public class SpinObject : MonoBehaviour
{
    public int rotX = 1;
    public int rotY;
    public int rotZ;

    void Start()
    {
    }

    void Update()
    {
        transform.Rotate(new Vector3(rotX, rotY, rotZ));
    }
}
