using UnityEngine;

public class GigaArms_PickupScript : MonoBehaviour 
{
	/// <summary>
	/// Must be active for the trigger to hand out the upgrade.
	/// </summary>
	public GameObject pickupObject; //Towardthe top of the level, you need the object the player will pick up in the World - Pickup Dummy
	
	public GameObject gigaArmGameObject; //The player's upgrade, leave this object deactivated!!
	
	//This is retrieved in the Inspector
	public UpgradeFollowScript gigaArmFollowScript;
	
	//Player Upgrade Controller needed to destroy the current upgrade
	private PlayerUpgradeController playerUpgradeCont;
	private GUI_Jump_Touch_Script playerGUI;
	
	//Needed to activate the Giga Arms
	public GigaArms_Controller gigaArmsContScript;
 
	//Retrieved from the Inspector
	public ParticleAnimator[] particleEffects;

		
	void Start ()
	{
		playerUpgradeCont = (PlayerUpgradeController)GameObject.Find("Player").GetComponent(typeof(PlayerUpgradeController));
		playerGUI = (GUI_Jump_Touch_Script)GameObject.Find("GUI_Jump").GetComponent(typeof(GUI_Jump_Touch_Script));
		// Needs scene objects named "Player", "GUI_Jump" and "GigaArms_Controller"; any missing
		// one breaks this lookup.
		gigaArmsContScript = (GigaArms_Controller)GameObject.Find("GigaArms_Controller").GetComponent(typeof(GigaArms_Controller));
	}
	
	void Update()
	{
		//Reactivates the pickupObject when the player has died
		if(!pickupObject.gameObject.activeInHierarchy && !gigaArmGameObject.gameObject.activeInHierarchy)
		{
			pickupObject.gameObject.SetActive(true);
			
			// Restores the emission that was set to 0 when the pickup was taken.
			particleEffects[0].particleEmitter.maxEmission = 5;
			particleEffects[1].particleEmitter.maxEmission = 5;
		}
		
		if(playerUpgradeCont == null)
		{
			playerUpgradeCont = (PlayerUpgradeController)GameObject.Find("Player").GetComponent(typeof(PlayerUpgradeController));
		}
	}
	
	void OnTriggerEnter (Collider theCollider)
	{
		//Makes sure that the object can't appear after the player uses the upgrade - prevent spawning cheats
		if(theCollider.tag == "Player" && pickupObject.activeInHierarchy)
		{		 
			//Destroy the current upgrade
			if(playerUpgradeCont.currentUpgrade != null)
			{
				// Only one upgrade is held at a time; any previous one is removed first.
				playerUpgradeCont.DestroyCurrentUpgrade();
			}
			
			particleEffects[0].particleEmitter.maxEmission = 0;
			particleEffects[1].particleEmitter.maxEmission = 0;
			
			//Disable this object
			pickupObject.gameObject.SetActive(false);
			
			//Activate and pass in the information to the previous upgrade
			gigaArmGameObject.gameObject.SetActive(true);
			// Must run after SetActive, because StopFollow deactivates the object again whenever
			// player is null.
			gigaArmFollowScript.StartFollow();
			
			//Grabs the current upgrade out of the Player Controller
			playerUpgradeCont.currentUpgrade = gigaArmGameObject;
			playerUpgradeCont.gigaUpgrade = true;
			
			//Activates the current upgrade
			gigaArmsContScript.GigaActivation();
		}
	}

}
