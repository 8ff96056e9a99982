using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class CreditsText : MonoBehaviour
{
	// Set the strings for the credits lines.
	private string credits0 = "Jamie Sample\n\nProgrammer\nLevel Designer\nProject Manager";					// The first credits line.
	private string credits1 = "Robin Sample\n\nSound Designer\nLevel Designer\nAnimator";					// The second credits line.
	private string credits2 = "Casey Sample\n\n2D Artist\n3D Modeller\nLevel Designer";					// The third credits line.
	private string credits3 = "Special thanks to everyone\nwho has supported us along the way.\n\nThank you all so much!";					// The fourth credits line.
	private string creditsAdvertisement = "Please check us out at\nstudio.example and let us know\nwhat you thought about the game.\n\nThank you for playing!";		// The last line that advertises our site.
	private GUIText thisGUI;					// Reference to the GUIText on this gameObject.
	private bool skipCredits; 					// Decides whether to skip the credits.

	// Coroutine that runs the credits.
	public IEnumerator  CreditsRoll ()
	{
		// Cleared on each run so a touch from an earlier roll does not skip this one. Update sets
		// it again on any touch.
		skipCredits = false;
		// Cached here because TextFade reads thisGUI, so CreditsRoll must run before TextFade is
		// called on its own.
		thisGUI = guiText;
		thisGUI.fontSize = 48;
		if(!skipCredits)
			yield return StartCoroutine(TextChanger(credits0, 4.0f));
		if(!skipCredits)
			yield return StartCoroutine(TextChanger(credits1, 4.0f));
		if(!skipCredits)
			yield return StartCoroutine(TextChanger(credits2, 4.0f));
		if(!skipCredits)
			yield return StartCoroutine(TextChanger(credits3, 4.0f));
		if(!skipCredits)
			yield return StartCoroutine(TextChanger(creditsAdvertisement, 5.0f));
		if (!skipCredits)
			yield return new WaitForSeconds (1);
	}
	
	// Function that takes the inputted strings, and does the transitions.
	public IEnumerator  TextChanger ( string word  ,   float pauseTime  )
	{
		guiText.text = word;
		yield return StartCoroutine(TextFade(0.0f, 1.0f, 1.0f));
		
		// The hold lasts pauseTime seconds. With 4, t grows by deltaTime/4 and reaches 1 after
		// about 4 seconds.
		float speed = 1.0f / pauseTime;
		float t = 0;
		while(t < 1.0f){
			// A skip ends the hold at once, but the fade out below still runs for its full second.
			if(!skipCredits){}else{t = 1f;}
			yield return null;
			t += Time.deltaTime * speed;
		}
		yield return StartCoroutine(TextFade(1.0f, 0.0f, 1.0f));
	}
	
	// Function that does the fading of the text.
	public IEnumerator  TextFade ( float startAlpha  ,   float endAlpha  ,   float duration  )
	{
		float speed = 1.0f / duration;
		float t = 0;
		while(t < 1.0f){
			Color fadeColor = thisGUI.color;
			fadeColor.a = Mathf.Lerp(startAlpha, endAlpha, t);
			thisGUI.color = fadeColor;
			yield return null;
			t += Time.deltaTime * speed;
		}
		// The loop exits with t at or past 1 before that value is applied, so the end alpha is set
		// exactly here.
		Color endColor = thisGUI.color;
		endColor.a = endAlpha;
		thisGUI.color = endColor;
	}

	/// <summary>
	/// Any touch counts as a skip, whatever its phase.
	/// </summary>
	public void Update ()
	{
		if(Input.touches.Length > 0)
			skipCredits = true;
	}
}
