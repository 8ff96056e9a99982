/*
 * Spawns the hat prefab under the object named PlayerUpgrade when the Cheat_Hat preference is 1,
 * and Update respawns it whenever the tracked copy has been destroyed.
 */
using UnityEngine;

public class CheatController : MonoBehaviour
{
	public GameObject cheat_Hat_Prefab;
	private GameObject currentHat;
	
	private bool hatIsActive;

	void Start ()
	{
		if(PlayerPrefs.GetInt("Cheat_Hat") == 1)
		{
			hatIsActive = true;
			SpawnHat();
		}
		else
		{
			hatIsActive = false;
		}
	}
	
	void Update ()
	{
		if(hatIsActive && currentHat == null)		//doesnt need to be regenerated every time
		{
			SpawnHat();
		}
	}
	
	void SpawnHat()
	{
		var hat = (GameObject)Instantiate(cheat_Hat_Prefab, GameObject.Find("PlayerUpgrade").transform.position, Quaternion.identity);
		hat.transform.parent = GameObject.Find("PlayerUpgrade").transform;
		hat.transform.name = cheat_Hat_Prefab.name;
		currentHat = hat;
	}
}
