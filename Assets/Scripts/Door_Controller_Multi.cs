using UnityEngine;

public class Door_Controller_Multi : MonoBehaviour {
	
	// Everything thats in MAIN door instances.
	public Door_Operator doorOperatorScript; // Get the timings and the effects oen instance
	public Transform doorTrans;// Get the distance, so we know if we  havethe light areas on or off, and so we know when to open and when to close the door.
	public bool playerIsNear;
	Transform playerTransform; // Compare the player with the door off position.
	
	public Door_Config doorConfigScript; // To get what kind of door and lock we have.
	public Power[] powerScript; //Power script array.
	public bool firstDoor; //Checks if this is the first door in the script.
	public Door_Controller_Multi otherDoor;

	// Update is called once per framez
	public virtual void Update () {
	
		
		if(doorConfigScript.lockType == lockTypes.Power){ // So far lock type is just generators, to open and close the level.
			
			// The first door opens if either generator is on, other doors only if both are.
			// Neither closes when the power drops.
			if(firstDoor){ // If it is the first door in the script
				
				// Needs at least two entries in powerScript, and only the first two are read.
				if(powerScript[0].powerIs == PowerIs.On || powerScript[1].powerIs == PowerIs.On){ // If one is on, doors first
					
					if(!doorOperatorScript.doorIsOpen){
					StartCoroutine(doorOperatorScript.OpenDoor());
					}
				} 
				
				return;
			} // Return if this is the first door
			
			
			if(powerScript[0].powerIs == PowerIs.On && powerScript[1].powerIs == PowerIs.On){ // If both are on
				
				if(!doorOperatorScript.doorIsOpen){
				StartCoroutine(doorOperatorScript.OpenDoor());}
			} 
			
			
		}else{
			Debug.LogError("Lock Type is NOT power.");}
	}
}
