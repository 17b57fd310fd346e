/*
 * Carries a per-object TimetoWait value; Start and Update run no code.
 */
using System;
using UnityEngine;

[Serializable]
public class WaitTimer : MonoBehaviour
{
    public double TimetoWait;

    void Start()
    {
    }

    void Update()
    {
    }
}
