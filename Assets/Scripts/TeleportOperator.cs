/*
 * On trigger entry, if the linked TeleporterConfig is ready, starts its Teleport coroutine on the
 * entering object and plays the portal sound.
 */
using System;


using UnityEngine;



[Serializable]

public class TeleportOperator : MonoBehaviour

{

	public TeleporterConfig portalConfigScript;

	public AudioClip portalSound;



	public void OnTriggerEnter (Collider theCollider) 

	{

	if(portalConfigScript.readyToTeleport)

	{

	StartCoroutine (portalConfigScript.Teleport(theCollider.transform));

	audio.clip = portalSound;

	audio.Play();

	}

	}

}
