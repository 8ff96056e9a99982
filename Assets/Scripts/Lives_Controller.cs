using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class Lives_Controller : MonoBehaviour
{
	public GUITexture livesGUI;				// Reference to the GUITexture that is the life.
	public GUITexture livesGUINumber;		// Reference to the GUITexture that is the number.
	public Texture2D[] livesNumbers;		// The number to display above the life.
	
	// Starts the lives fade when the lives update.
	public void  LivesUpdate ( int livesCount  ){
		LivesNumberUpdate(livesCount);
		StartCoroutine(LivesFade());
	}
	
	// Fades the lives.
	public IEnumerator  LivesFade (){
		// Reset to opaque so each update restarts the fade from full visibility.
		Color start = livesGUI.color;
		start.a = 1;
		livesGUI.color = start;
		
		float t = 0f;
		while(t < 1.0f){
			Color blend = livesGUI.color;
			blend.a = Mathf.Lerp(1.0f, 0.0f, t);
			livesGUI.color = blend;
			Color blend2 = livesGUINumber.color;
			blend2.a = Mathf.Lerp(1.0f, 0.0f, t);
			livesGUINumber.color = blend2;
			yield return null;
			// Dividing by 2.5 makes the fade last about 2.5 seconds.
			t += Time.deltaTime / 2.5f;
		}
		// Only the life icon is forced to 0. The number keeps its last interpolated alpha.
		Color blend3 = livesGUI.color;
		blend3.a = 0;
		livesGUI.color = blend3;
	}
	
	// Update the number of lives.
	public void  LivesNumberUpdate ( int livesCount  ){
		// -1 keeps the current number. Any other value indexes livesNumbers and must be within the
		// array.
		if(livesCount == -1)
			return;
		livesGUINumber.guiTexture.texture = livesNumbers[livesCount];
	}
}
