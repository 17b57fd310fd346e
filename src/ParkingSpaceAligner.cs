/*
 * Each frame, finds the spawned parking space by name and turns this object to face it; nothing
 * happens while none exists.
 */
using System;
using UnityEngine;

[Serializable]
public class ParkingSpaceAligner : MonoBehaviour
{
    public GameObject target;
    public Transform target_trans;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        target = GameObject.Find("ParkingSpace(Clone)");
        if (target == null)
            return;
        target_trans = target.transform;
        Quaternion rotation = transform.rotation;
        rotation.y = 180;
        transform.rotation = rotation;
        // LookAt replaces the whole rotation, aiming the forward axis at the target.
        transform.LookAt(target_trans);
    }
}
