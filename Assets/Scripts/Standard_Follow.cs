/*
 * Each frame places this object at customDistance from a target transform and can also copy its
 * rotation. When no target is set, it finds the target by name.
 */
using System;


using UnityEngine;



[Serializable]

public class Standard_Follow : MonoBehaviour

{

	public Vector3 customDistance;

	public string nameToFollow;

	public Transform thingToFollow;

	public bool followRotation;

	

	

	public void Update () 

	{

		// Destroyed objects compare equal to null in Unity, so the name lookup also reruns after
		// the target is destroyed.
		if(thingToFollow == null)

		{

		thingToFollow = GameObject.Find(nameToFollow).transform;

		}

		

		transform.position = thingToFollow.position + customDistance;

		

		if(followRotation == true)

		transform.rotation = thingToFollow.rotation;

	}

}
