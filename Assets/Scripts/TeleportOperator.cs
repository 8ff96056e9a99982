using System;


using UnityEngine;



[Serializable]

public class TeleportOperator : MonoBehaviour

{

	public TeleporterConfig portalConfigScript;

	public AudioClip portalSound;



	public void OnTriggerEnter (Collider theCollider) 

	{

	bool triggered;

	triggered = true;

	// The flag is read on this portal's config, while Teleport clears it on the exit portal.
	if(portalConfigScript.readyToTeleport == triggered)

	{

	StartCoroutine (portalConfigScript.Teleport(theCollider.transform));

	audio.clip = portalSound;

	audio.Play();

	}

	}

}
