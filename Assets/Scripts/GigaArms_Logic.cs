using UnityEngine;
using System.Collections;

/// <summary>
/// Holds the carried object at colliderPlacement and drives the pickup and drop states for both arm
/// animators.
/// </summary>
public class GigaArms_Logic : MonoBehaviour 
{
	//Attach this script to the Giga Arms Graphic object
	//Giga follow script needs to be attached to Giga Arms (Graphics Parent)
	
	//This is the place the object will be carried
	public GameObject colliderPlacement;
	
	//This is to keep track of the object being pickedup
	public GameObject objectToCarry;
	
	//This is used to keep track of when an item is being carried
	public bool isCarrying;
	
	//This script is on the parent Giga Arms Graphics and is retrieved in the Inspector
	public UpgradeFollowScript gigaFollowScript;
	
	public PlayerUpgradeController upgradeControllerScript;
	
	//Play the right sounds when the right Animations occur
	private Upgrades_SFXController gigaSFXScript; 
	
	//Place the animator script retrieved in the inspector
	public GigaArms_AnimationController[] gigaArmAnimations;
	
	public ArmStates ArmState;
		
	//Used to check for animations being played
	public bool animationController;
	
	//Stops animations being played multiple times.
	public bool pickupCont;
	
	//Editor Attach: The Electric visuals that appears when an item is held
	public GameObject electricVisual;
	
	
	void Start ()
	{
		gigaSFXScript = (Upgrades_SFXController)GameObject.Find("Upgrade_SFX").GetComponent(typeof(Upgrades_SFXController));
	}
	
	void Update ()
	{
		//If there is no object to carry, reset the carrying state
		if(objectToCarry == null)
		{
			// Clearing pickupCont here lets a new item be grabbed once the carried one is
			// destroyed.
			pickupCont = false;
			isCarrying = false;
			electricVisual.gameObject.SetActive(false);	
		}
		
		if(isCarrying)
		{
			electricVisual.gameObject.SetActive(true);
			// Position and rotation are copied every frame because the carried rigidbody is
			// kinematic and will not move by itself.
			objectToCarry.transform.position = colliderPlacement.transform.position;
			objectToCarry.transform.rotation = colliderPlacement.transform.rotation;
		}
		
		if(upgradeControllerScript == null)
		{
			// Re-fetched while null, since the player can be missing and respawned.
			upgradeControllerScript = (PlayerUpgradeController)GameObject.Find("Player").GetComponent(typeof(PlayerUpgradeController));
		
		}
	}
	
	
	void OnTriggerEnter  (Collider theCollider)
	{
		//Center Placement Collider
		if(theCollider.tag == "Can_Pickup" && !pickupCont)
		{
			//Continue this code so the GigaArms can pickup an item
			pickupCont = true;
			
			//Set object to carry to be equal to the object the player is passing through
			objectToCarry = theCollider.gameObject;
			
			//Make the item being carried kinematic so it doesn't interfear with physics
			objectToCarry.rigidbody.isKinematic = true;
			
			//Place the ArmState to be in pickup for the animations below
			ArmState = ArmStates.Pickup;
			

			// Set at once so Update starts holding the item on the next frame, before ItemPickup
			// also sets it.
			isCarrying = true;
			
			//Run the item pickup animation
			StartCoroutine(gigaArmAnimations[0].ItemPickup());
			// Expects two animator entries, one per arm.
			StartCoroutine(gigaArmAnimations[1].ItemPickup());
			
			//Play the pickupSFX
			StartCoroutine(gigaSFXScript.GigaPickup());
		}
		
	}
	
	//Drops the object the player is currently carrying
	public virtual IEnumerator DropObject()
	{	
		//If the object has been thrown or destroyed, then there is no need to animation the item dropping because there is no item to raise/lower
		if(objectToCarry == null)
			animationController = false;
		
		//If the player still has the object then still animation the object to be setting back down
		else
		{
		
			StartCoroutine(gigaArmAnimations[0].ItemSetDown());
			// Only the second arm's set-down is awaited; both run for the same length.
			yield return StartCoroutine(gigaArmAnimations[1].ItemSetDown());
		
			//Allow the player to interact with the physics again, unless the item went during the wait
			if(objectToCarry != null)
				objectToCarry.rigidbody.isKinematic = false;
			
			//Change the ability of the player to hold objects
			isCarrying = false;
			
			// Clearing this makes Update turn the electric visual off on the next frame.
			objectToCarry = null;
		
			animationController = false;
		
			// Removes the whole upgrade after one drop.
			upgradeControllerScript.DestroyCurrentUpgrade();
		
			// Delay before another pickup is allowed.
			yield return new WaitForSeconds(1.5f);
		
			//Allow the GigaArms to pickup an items
			pickupCont = false;
		}
		
		
		
	}

}
