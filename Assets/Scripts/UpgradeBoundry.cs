using UnityEngine;

public class UpgradeBoundry : MonoBehaviour 
{
	public PlayerUpgradeController upgradeControllerScript;
	public UpgradeOptions upgradeToDestroy; //choose the option the player should pass off
	
	
	void OnTriggerEnter (Collider theCollider)
	{
		// Matches by object name, not tag.
		if(theCollider.name == "Player")
		{
			
			upgradeControllerScript = (PlayerUpgradeController)GameObject.Find("Player").GetComponent(typeof(PlayerUpgradeController));
			
			
			//Destroy the current upgrade
			if(upgradeToDestroy == UpgradeOptions.GA)
			{
				
				// GA and CL only remove an upgrade whose object has that exact name; any other
				// option removes any upgrade.
				if(upgradeControllerScript.currentUpgrade != null && upgradeControllerScript.currentUpgrade.gameObject.name == "GA Game Object")
				{
					
					upgradeControllerScript.DestroyCurrentUpgrade();
					
					//Tells the player the upgrade's gone
					upgradeControllerScript.currentUpgrade = null;
				}
			}
			else if(upgradeToDestroy == UpgradeOptions.CL)
			{
				
				if(upgradeControllerScript.currentUpgrade != null && upgradeControllerScript.currentUpgrade.gameObject.name == "CL Game Object")
				{
					
					upgradeControllerScript.DestroyCurrentUpgrade();
					
					//Tells the player the upgrade's gone
					upgradeControllerScript.currentUpgrade = null;
				}
			}
			
			else
			{	upgradeControllerScript.DestroyCurrentUpgrade();
				
				//Tells the player the upgrade's gone
				upgradeControllerScript.currentUpgrade = null;
			}
			
		}
	}
}
