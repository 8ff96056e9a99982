using System;
using UnityEngine;

[Serializable]
public class MediaManager : MonoBehaviour
{
	public Texture2D locked;			// Reference to the locked media GUI.
	public Texture2D unlocked;			// Reference to the unlocked media GUI.
	public Texture2D activeTex;			// Reference to the active media GUI.
	private bool mediaUnlocked;			// Decides whether the media are unlocked.
	private TouchController touchContScript;
	private MenuFadeScript menuFadeScript;
	
	
	public void  Start (){
		// Only the exact value 1 unlocks. A missing key reads as 0 and stays locked.
		if(PlayerPrefs.GetInt("MediaUnlocked") == 1){
			guiTexture.texture = unlocked;
			mediaUnlocked = true;
		}else{
			guiTexture.texture = locked;
			mediaUnlocked = false;
		}
		
		// Both named objects must exist in the scene, or these lookups fail in Start.
		touchContScript = (TouchController) GameObject.Find("TouchController").GetComponent(typeof(TouchController));
		menuFadeScript = (MenuFadeScript) GameObject.Find("FadeController").GetComponent(typeof(MenuFadeScript));
	}
	
	public void Update (){
		// Check if the media is unlocked.
		if(mediaUnlocked)	
			// Reset the touch.
			if(Input.touches.Length <= 0){
				guiTexture.texture = unlocked;
			}else{
				for (var t = 0; t < Input.touchCount; t++){
					if(guiTexture.HitTest(Input.GetTouch(t).position)){
						if(Input.GetTouch(t).phase == TouchPhase.Began)
							guiTexture.texture = activeTex;
						if(Input.GetTouch(t).phase == TouchPhase.Ended){
							guiTexture.texture = unlocked;
							// Releasing a touch over the button opens the media menu while touch is allowed.
							if(touchContScript.canTouch)
								StartCoroutine(menuFadeScript.ExtrasToMedia());
						}
					}
				}
			}
	}
}
