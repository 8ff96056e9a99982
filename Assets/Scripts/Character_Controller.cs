/*
 * Moves the player's rigidbody from an on-screen joystick, which Start finds by object name,
 * replacing any Inspector value. Each physics step pushes the body with a force on the ground
 * plane, and holding Space sets an upward velocity.
 */
using System;
using UnityEngine;

[Serializable]
public class Character_Controller : MonoBehaviour
{
    public int speed = 500;
    public Joystick moveJoystick;
    public Transform playerTransform;
 
    public virtual void Start()
    {
        moveJoystick = (Joystick)GameObject.Find("Move_Joystick").GetComponent(typeof(Joystick));
    }
 
    public virtual void FixedUpdate()
    {
        Vector3 dir = new Vector3(moveJoystick.position.x, 0, moveJoystick.position.y);
        Vector2 absPosition = new Vector2(Mathf.Abs(moveJoystick.position.x), Mathf.Abs(moveJoystick.position.y));
        if (Mathf.Max(absPosition.x, absPosition.y) != 0)
        {
            if (!rigidbody.isKinematic)
            {
                // For example, joystick (0.5, 0) with speed 500 and deltaTime 0.02 gives a force
                // of (5, 0, 0).
                rigidbody.AddForce((dir * speed) * Time.deltaTime);
            }
        }
        if (Input.GetKey(KeyCode.Space))
        {
            int jump = 10;
            Vector3 vel = rigidbody.velocity;
            // The vertical velocity is overwritten with 10 on every physics step while the key is
            // held.
            vel.y = jump;
            rigidbody.velocity = vel;
        }
    }
}
