/*
 * Spins this object each frame by rotationSpeed degrees per second about each axis, in the chosen
 * space.
 */
using System;


using UnityEngine;



[Serializable]

public class Standard_Rotate : MonoBehaviour

{

	public Vector3 rotationSpeed;

	public Space space;

	

	public void Update () 

	{

		transform.Rotate(rotationSpeed*Time.deltaTime, space);

	}

}
