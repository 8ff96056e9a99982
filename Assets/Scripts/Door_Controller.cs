using UnityEngine;

public class Door_Controller : MonoBehaviour {
	// Everything thats in MAIN door instances.
	
	public Door_Operator doorOperatorScript; // Get the timings and the effects oen instance
	public Transform doorTrans;// Get the distance, so we know if we  havethe light areas on or off, and so we know when to open and when to close the door.
	Transform playerTransform; // Compare the player with the door off position.
	
	public GameObject keyCard;
	bool doorController;
	public Door_Config doorConfigScript; // To get what kind of door and lock we have.
	public Power powerScript;
	
	// Update is called once per framez
	public virtual void Update () {
		
		if(doorConfigScript.doorType == doorTypes.Automatic){ // Doors that are auto OR conditional
			// Doors that are automatic only, checks distance also.
			CheckDistance();

			// AccessKey doors open only once the key card object is inactive in the hierarchy,
			// which is taken to mean it was collected.
			if(doorOperatorScript.playerIsNear){// Opens but checks if we are not locked, incase we are locked but go near we dont want to just open.

				if(doorConfigScript.lockType == lockTypes.AccessKey){ // If its a key card door, we want to check if the player has it before opening, also check if its
					//if Activated is false, as this would change in some scripts (collect item).
					if (!keyCard.gameObject.activeInHierarchy && !doorOperatorScript.doorIsOpen)StartCoroutine(doorOperatorScript.OpenDoor()); // Open the door

				}else if (!doorOperatorScript.doorIsOpen && (doorConfigScript.lockType != lockTypes.Power || powerScript.powerIs == PowerIs.On)) StartCoroutine(doorOperatorScript.OpenDoor()); // Open the door, a power lock only with power
				
			}else if(doorOperatorScript.playerIsNear == false && doorOperatorScript.doorIsOpen){ // Closes, and checks if the door
				// is not open already, stops this from repeating itself process.
				
				StartCoroutine(doorOperatorScript.CloseDoor()); // Close the door
			}
		}
		
		// Checked apart from the automatic branch, so power can open a door whatever its doorType;
		// an automatic door only while the player is near.
		if(doorConfigScript.lockType == lockTypes.Power){ // Doors that are opened using power (so far its just hooked up to generators in the sceen for now. Locks only.
			
			if(powerScript.powerIs == PowerIs.On){ // If its on, always try to open the door if the are not already open.
				
				if(!doorOperatorScript.doorIsOpen && (doorConfigScript.doorType != doorTypes.Automatic || doorOperatorScript.playerIsNear)){ // If the door is not open
					StartCoroutine(doorOperatorScript.OpenDoor());
				}
				
			} else if(powerScript.powerIs == PowerIs.Off){// If the power runs off, close the door when it is open.
				
				// When power runs off
				if(doorOperatorScript.doorIsOpen){ // When the door is open
					StartCoroutine(doorOperatorScript.CloseDoor());
				}
				
				
			}
			
		}
		
	}
	
	public virtual void CheckDistance(){
		
		if(playerTransform == null){ // If the player transform is null, find it.
			// The first call only caches the player, and the distance check starts on the next
			// frame.
			playerTransform = GameObject.Find("Player").transform; // Cache just once, here.
		}else{ // If the player is not null, do this check (So we wait for the GM).
			
			float distance = Vector3.Distance(playerTransform.transform.position, doorTrans.transform.position); // Get the distance between the door and the player.

			// Within 7.5 units the door opens, and between 7.5 and 10 it closes. Beyond 10
			// playerIsNear is left as it was, so a player who leaves fast can leave it set to
			// true.
			if(distance <= 7.5f){ // If we are close enough to open
				doorOperatorScript.playerIsNear = true; // Opens the door
				
			}else if(distance <= 10){ // If we are further away, close the door
				doorOperatorScript.playerIsNear = false; // Close the door
			}
		
		}
		
	}
}
