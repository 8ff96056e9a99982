/*
 * Moves any collider entering the trigger to teleportPos's position, with no tag check or
 * cooldown.
 */
using System;


using UnityEngine;



[Serializable]

public class Standard_Teleport : MonoBehaviour

{

	public Transform teleportPos;



	public void OnTriggerEnter (Collider theCollider) 

	{

	theCollider.transform.position = teleportPos.transform.position;

	}

}
