using System;
using UnityEngine;

[Serializable]
public class MediaMenuController : MonoBehaviour
{
	public Texture2D lockedFrame;			// Locked GUITexture
	public Texture2D unlockedFrame;			// Unlocked GUITexture
	public Texture2D activeFrame;			// Active GUITexture
	public String playerPrefName;			// The name of the player preference to use.
	public int mediaNumber;					// The media number of this image.
	public bool loadsLevel;					// Decides if this tells the game to load the advertisement level after viewing.
	
	public void  Awake (){
		ChangeTexture();
	}
	
	public void Update (){
		// Reset the touch.
		if(Input.touches.Length <= 0){
			return;
		}else{
			for (var t = 0; t < Input.touchCount; t++){
				if(guiTexture.HitTest(Input.GetTouch(t).position)){
					if(Input.GetTouch(t).phase == TouchPhase.Ended){
						// Locked frames ignore taps. Only unlocked or active frames respond.
						if(guiTexture.texture == unlockedFrame || guiTexture.texture == activeFrame){
							if(loadsLevel){
								// The music object is destroyed before scene index 7 loads. Code
								// below still runs this frame.
								Destroy(GameObject.Find("Music"));
								Application.LoadLevel(7);
							}
							// Toggles between 0 and 1. Any other stored value is left as it is.
							if(PlayerPrefs.GetInt(playerPrefName) == 0){
								PlayerPrefs.SetInt(playerPrefName, 1);
								ChangeTexture();
							}else if(PlayerPrefs.GetInt(playerPrefName) == 1){
								PlayerPrefs.SetInt(playerPrefName, 0);
								ChangeTexture();
							}
						}
					}
				}
			}
		}
	}
	
	public void  ChangeTexture (){
		// Locked while MediaUnlocked is at or below mediaNumber, so media 0 needs a stored value
		// of at least 1.
		if(PlayerPrefs.GetInt("MediaUnlocked") <= mediaNumber)
			guiTexture.texture = lockedFrame;
		else if(PlayerPrefs.GetInt("MediaUnlocked") >= mediaNumber)
			if(PlayerPrefs.GetInt(playerPrefName) == 1)
				guiTexture.texture = activeFrame;
			else if(PlayerPrefs.GetInt(playerPrefName) == 0)
				guiTexture.texture = unlockedFrame;
	}
}
