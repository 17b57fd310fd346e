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
        // The clone is looked up by name every frame, so a later-spawned space is found.
        target = GameObject.Find("ParkingSpace(Clone)");
        if (target == null)
            return;
        target_trans = target.transform;
        int yAngle = 180;
        Quaternion rotation = transform.rotation;
        float yValue = yAngle;
        Quaternion newRotation = rotation;
        newRotation.y = yValue;
        transform.rotation = newRotation;
        // LookAt sets the final facing toward the space.
        transform.LookAt(target_trans);
    }

    public virtual void Main()
    {
        return;
    }
}
