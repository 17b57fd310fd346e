/*
 * Draws a bottom-left on-screen button whose click has no effect.
 */
using System;
using UnityEngine;

[Serializable]
public class ClickOverlay : MonoBehaviour
{
    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }

    public virtual void OnGUI()
    {
        // Top edge sits 70 px above the screen bottom.
        if (GUI.Button(new Rect(10f, Screen.height - 70, 50f, 30f), "Click"))
        {
        }
    }
}
