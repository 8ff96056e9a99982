/*
 * Keeps this object at a fixed offset from the object named Player on each physics step. The role
 * flags pick the offset and are checked in the order camera, light, transform, so the first true
 * flag wins. When Player is unset, the step only looks it up by name and does not move; clearing
 * isFollowing freezes the object.
 */
using System;
using UnityEngine;

[Serializable]
public class Character_Follow : MonoBehaviour
{
    public Transform Player;
    public bool isCamera;
    public bool isLight;
    public bool isTransform;
    public bool isFollowing = true;
 
    public virtual void FixedUpdate()
    {
        if (Player == null)
        {
            Player = GameObject.Find("Player").transform;
        }
        else
        {
            if (isFollowing)
            {
                if (isCamera)
                {
                    // This is the same (0, 6, -6) offset that CameraShake uses as its rest
                    // position.
                    transform.position = Player.transform.position + new Vector3(0, 6, -6);
                }
                else
                {
                    if (isLight)
                    {
                        transform.position = Player.transform.position + new Vector3(0, 2, 0);
                    }
                    else
                    {
                        if (isTransform)
                        {
                            transform.position = Player.transform.position + new Vector3(0, 0, 0);
                        }
                    }
                }
            }
        }
    }
}
