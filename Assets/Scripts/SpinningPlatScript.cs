/*
 * Spins the rigidbody on each physics step by the configured degrees per second, copied once at
 * Start. Because delta is multiplied on the right, the turn is about the body's own local axes.
 */
using System;
using UnityEngine;

[Serializable]
public class SpinningPlatScript : MonoBehaviour
{
    public SpinningPlatConfig configScript;
    private Vector3 spinSpeed;
    
    public virtual void Start()
    {
        spinSpeed = configScript.spinSpeed;
    }
    
    public virtual void FixedUpdate()
    {
        Quaternion deltaRotation = Quaternion.Euler((spinSpeed * Time.deltaTime));
        rigidbody.MoveRotation((rigidbody.rotation * deltaRotation));
    }
}
