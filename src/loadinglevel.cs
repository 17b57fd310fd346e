using System;
using UnityEngine;

[Serializable]
public class loadinglevel : MonoBehaviour
{
    /// <summary>
    /// Unity runs an IEnumerator Start as a coroutine, so the seven-second wait doesn't block the
    /// frame.
    /// </summary>
    public virtual System.Collections.IEnumerator Start()
    {
        Application.backgroundLoadingPriority = ThreadPriority.Low;
        MonoBehaviour.print("Loading...");
        yield return new UnityEngine.WaitForSeconds(7f);
        LoadLevelWithProgress();
        MonoBehaviour.print("Loading complete");
    }

    public virtual void LoadLevelWithProgress()
    {
        Application.LoadLevel("cansGamePlay");
    }

    public virtual void Main()
    {
        return;
    }
}
