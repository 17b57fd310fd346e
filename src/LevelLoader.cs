using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class LevelLoader : MonoBehaviour
{
    public String levelName;
    public double NUM;

    void Start()
    {
        // NUM 1 loads levelName after an eight-second wait. Any value other than 0 or 1 does neither.
        if (NUM == 1)
        {
            StartCoroutine(start_wait());
        }
    }

    void Update()
    {
        if (NUM == 0)
        {
            // Progress reaches 1 only once the level has fully streamed in.
            if (Application.GetStreamProgressForLevel(levelName) == 1)
            {
                Application.LoadLevel(levelName);
            }
        }
    }

    IEnumerator start_wait()
    {
        yield return new WaitForSeconds(8);
        Application.LoadLevel(levelName);
    }
}
