/*
 * Activates the tutorial player when TutorialComplete reads 0, including when the key is unset;
 * otherwise it activates the normal player.
 */
using UnityEngine;

[System.Serializable]
public class TutorialCheck : MonoBehaviour {
	
	public GameObject normalPlayer;
	public GameObject tutorialPlayer;
	
	public void Awake() {
		if(PlayerPrefs.GetInt("TutorialComplete") == 0)
			tutorialPlayer.gameObject.SetActive(true);
		else
			normalPlayer.gameObject.SetActive(true);
	}
	
	public static void Main () {}
}
