using UnityEngine;

public class UpgradeFollowScript : MonoBehaviour 
{
	//The player is found when following starts
	public GameObject player;
	public GameObject playerUpgrades;
	
	//Is used to tell whether un object is to follow the player
	public bool isFollowing;
	
	public Upgrades_SFXController gigaSFXScript;

	void Start ()
	{
		gigaSFXScript = (Upgrades_SFXController)GameObject.Find("Upgrade_SFX").GetComponent(typeof(Upgrades_SFXController));
	}
	
	void Update () 
	{
		// While player is null every frame, StopFollow runs and deactivates this object.
		
		//Judgement for when the game object is told to follow the player
		if(player == null)
		{
			StopFollow();
		}
		
		else if(isFollowing)
		{
			// Keeps the player's position but takes its rotation from "PlayerUpgrade".
			transform.position = player.transform.position + new Vector3(0,0,0);
			transform.rotation = playerUpgrades.transform.rotation;
		}
	}
	
	//Start following the player
	public virtual void StartFollow()
	{
		player = GameObject.Find("Player");
		// Both are looked up by name; if "PlayerUpgrade" is missing, following throws in Update.
		playerUpgrades = GameObject.Find("PlayerUpgrade");
		isFollowing = true;
	}

	//Stop following the player
	public virtual void StopFollow()
	{
		isFollowing = false;
		transform.localPosition = new Vector3(0,0,0);
		
		gigaSFXScript.SFXStop();
		
		// Deactivating stops Update, so following will not resume until StartFollow is called
		// again.
		gameObject.SetActive(false);
	}
}
