using System;
using UnityEngine;

[System.Serializable]
public class WaitTimer : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// A public field, so the waiting time can be set in the Inspector.
    /// </summary>
    public double TimetoWait;

    void Start()
    {
    }

    void Update()
    {
    }
}
