/*
 * Waits seven seconds after start, then loads the gameplay scene by name, logging before and
 * after.
 */
using System;
using UnityEngine;

[Serializable]
public class loadinglevel : MonoBehaviour
{
    public virtual System.Collections.IEnumerator Start()
    {
        Application.backgroundLoadingPriority = ThreadPriority.Low;
        print("Loading...");
        yield return new WaitForSeconds(7f);
        LoadLevelWithProgress();
        // Prints before the scene swap, which happens at frame end.
        print("Loading complete");
    }

    public virtual void LoadLevelWithProgress()
    {
        Application.LoadLevel("cansGamePlay");
    }
}
