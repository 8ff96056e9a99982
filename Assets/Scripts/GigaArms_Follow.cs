/*
 * Every frame, finds Player and sits this object at its position plus (0, 1.5, 0.5).
 */
using UnityEngine;

public class GigaArms_Follow : MonoBehaviour 
{
	public GameObject Player;
	
	public virtual void Update () 
	{
		Player = GameObject.Find("Player");
		
		if(Player == null)
		{
			return;
		}
		else
			transform.position = Player.transform.position + new Vector3(0,1.5f,0.5f);
	}
}
