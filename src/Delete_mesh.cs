/*
 * Hides the object's renderer at start, leaving it in the scene but invisible.
 */
using System;
using UnityEngine;

[Serializable]
public class Delete_mesh : MonoBehaviour
{
    public virtual void Start()
    {
        gameObject.renderer.enabled = false;
    }

    public virtual void Update()
    {
    }
}
