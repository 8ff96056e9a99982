/*
 * Sends any Player-tagged collider entering the trigger to a point two units above
 * objectToTeleTo's position.
 */
using System;


using UnityEngine;



[Serializable]

public class xCA_Teleporter : MonoBehaviour 

{

	public Transform teleTrans;

	public Transform objectToTeleTo;

	

	public void OnTriggerEnter (Collider theCollider) 

	{

	if(theCollider.tag == "Player")

	theCollider.gameObject.transform.position = objectToTeleTo.transform.position + new Vector3(0, 2, 0);

	}

}
