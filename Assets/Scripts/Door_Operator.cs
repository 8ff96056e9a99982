/*
 * Drives a door that can open and close, with a keycard animation that plays before the first
 * opening only. Start skips that animation when no keycard parent is assigned. OpenDoor and
 * CloseDoor are coroutines: each sets doorIsOpen, crossfades the door animation, plays its sound
 * and waits for the clip's length. Update tints both glow objects green every frame while the door
 * is open, and CloseDoor turns them blue only after the close sound has finished.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Door_Operator : MonoBehaviour
{
	public GameObject doorGameObject;
	/// <summary>
	/// Needs at least two entries, because only indexes 0 and 1 are tinted.
	/// </summary>
	public GameObject[] doorGlow;
	public bool doorIsOpen;
	public bool playerIsNear;
	public AudioClip doorOpenSound;
	public AudioClip doorCloseSound;
	public GameObject keyCardParent;
	public GameObject keyCard;
	public Transform consoleTrans;
	
	bool hasUnlocked;
	bool isUnlocking;

	public virtual void Start ()
	{
		if (keyCardParent == null)
		{
			// With no keycard parent, the door counts as unlocked, so OpenDoor goes straight to
			// opening.
			hasUnlocked = true;
		}
	}

	// Update is called once per frame
	public virtual void Update ()
	{
		if (doorIsOpen)
		{
			doorGlow[0].renderer.material.color = Color.green;
			doorGlow[1].renderer.material.color = Color.green;
		}
	}

	public virtual IEnumerator OpenDoor ()
	{
		// The keycard sequence plays only on the first open, because hasUnlocked stays set
		// afterwards. Calls made while it plays end at once, so it plays once.
		if (!hasUnlocked)
		{
			if (isUnlocking)
			{
				yield break;
			}
			isUnlocking = true;
			keyCardParent.gameObject.SetActive(true);
			keyCard.gameObject.SetActive(true);
			Standard_Rotate keySpinSpeed = (Standard_Rotate)keyCardParent.GetComponent(typeof(Standard_Rotate));
			keySpinSpeed.rotationSpeed = new Vector3(0, 300, 0);
			keyCard.animation.Play("UseKeycard");
			Transform player = GameObject.Find("Player").transform;
			// Since t grows by deltaTime / 2.25, it reaches 1 after about 2.25 seconds, so the
			// card takes that long to travel from the player to the console.
			float speed = 1f / 2.25f;
			for (float t = 0f; t < 1; t += Time.deltaTime * speed)
			{
			// The player's position is read again each frame, so the card's path follows a player
			// who moves.
			keyCardParent.transform.position = new Vector3( Mathf.Lerp(player.transform.position.x, consoleTrans.position.x, t), 
				Mathf.Lerp(player.transform.position.y, consoleTrans.position.y, t), 
				Mathf.Lerp(player.transform.position.z, consoleTrans.position.z, t));
			yield return null;
			}
			
			yield return new WaitForSeconds(0.75f);
			keyCardParent.gameObject.SetActive(false);
			keyCard.gameObject.SetActive(false);
			hasUnlocked = true;
		}
		doorIsOpen = true;
		doorGameObject.animation.CrossFade("Door_Open");
		audio.clip = doorOpenSound;
		audio.Play();
		// The coroutine ends only after the open sound has finished.
		yield return new WaitForSeconds(audio.clip.length);
	}
	
	public virtual IEnumerator CloseDoor ()
	{
		doorIsOpen = false;
		doorGameObject.animation.CrossFade("Door_Close");
		audio.clip = doorCloseSound;
		audio.Play();
		yield return new WaitForSeconds(audio.clip.length);
		
		// Blue is set only after the close sound, while Update has stopped painting green since
		// doorIsOpen turned false.
		doorGlow[0].renderer.material.color = Color.blue;
		doorGlow[1].renderer.material.color = Color.blue;
		
		yield return null;
	}
}
