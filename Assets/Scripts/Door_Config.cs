/*
 * Holds the door and lock kinds that the door controllers branch on each frame.
 */
using UnityEngine;

public class Door_Config : MonoBehaviour {

	public lockTypes lockType;
	public doorTypes doorType;
	
}
