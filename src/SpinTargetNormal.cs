/*
 * Rotates the object about its z axis at SpinSpeed degrees per second.
 */
using UnityEngine;

public class SpinTargetNormal : MonoBehaviour
{

    public float SpinSpeed = 3f;


    void FixedUpdate()
    {
        transform.Rotate(-Vector3.forward * SpinSpeed * Time.deltaTime);
    }
}
