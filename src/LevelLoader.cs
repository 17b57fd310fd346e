using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class LevelLoader : UnityEngine.MonoBehaviour
{
    public String levelName;
    public double NUM;

    void Start()
    {
        // NUM 1 loads levelName after an eight-second wait. Any value other than 0 or 1 does neither.
        if ((NUM == 1))
        {
            StartCoroutine(start_wait());
        }
    }

    void Update()
    {
        if ((NUM == 0))
        {
            // Progress reaches 1 only once the level has fully streamed in.
            if ((UnityEngine.Application.GetStreamProgressForLevel(System.Convert.ToString(levelName)) == 1))
            {
                UnityEngine.Application.LoadLevel(levelName);
            }
        }
    }

    IEnumerator start_wait()
    {
        yield return new UnityEngine.WaitForSeconds((float)(8));
        UnityEngine.Application.LoadLevel(levelName);
    }
}
