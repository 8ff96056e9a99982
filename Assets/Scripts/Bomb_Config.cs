/*
 * Holds an inspector-set countdownTime integer; this class never reads it.
 */
using UnityEngine;

[System.Serializable]
public class Bomb_Config : MonoBehaviour {

	public int countdownTime;
	
	public static void Main () {}
}
