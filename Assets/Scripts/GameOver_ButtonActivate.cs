/*
 * Fades a game-over button in, then loads a level when a touch that began on it also ends on it.
 * Start turns off the shared TouchController.canTouch for one second plus a three-second fade,
 * then turns it back on. Update swaps the button texture on touch and loads either the level
 * stored under "RestartLevel" or level 1. It clears canTouch before loading so that a second tap
 * cannot start another load.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class GameOver_ButtonActivate : MonoBehaviour
{
	public Texture2D unselectedGUI;
	public Texture2D selectedGUI;
	public GameOverButtons button;
	TouchController touchContScript;
	MenuFadeScript menuFadeScript;
	bool hasTouched = false;
	bool canTouch = false;

	public virtual IEnumerator Start ()
	{
		touchContScript = (TouchController)GameObject.Find("TouchController").GetComponent(typeof(TouchController));
		touchContScript.canTouch = false;
		yield return new WaitForSeconds(1);
		// With speed 1/3, alpha goes from 0 to 1 over about three seconds.
		float speed = 1f / 3f;
		for (float t = 0f; t < 1; t += Time.deltaTime * speed)
		{
			Color fadeColor = guiTexture.color;
			fadeColor.a = Mathf.Lerp(0, 1, t);
			guiTexture.color = fadeColor;
			yield return null;
		}
		touchContScript.canTouch = true;
	}

	// Update is called once per frame
	public virtual void Update ()
	{
		if (Input.touches.Length > 0)
		{
			for (int i = 0; i < Input.touchCount; i++)
			{
				if (guiTexture.HitTest(Input.GetTouch(i).position))
				{
			    	if (Input.GetTouch(i).phase == TouchPhase.Began) 
				    {
						guiTexture.texture = selectedGUI;
						hasTouched = true;
					}
					if (Input.GetTouch(i).phase == TouchPhase.Ended)
					{
						// Only counts a release if the touch began on this button.
						if (hasTouched)
						{
							if (button == GameOverButtons.Restart && touchContScript.canTouch)
							{
								touchContScript.canTouch = false;
	    						Application.LoadLevel(PlayerPrefs.GetInt("RestartLevel"));
							}
							else if (button == GameOverButtons.MainMenu && touchContScript.canTouch)
							{
								touchContScript.canTouch = false;
		    					Application.LoadLevel(1);
							}
						}
						hasTouched = false;
					}
				}
		    }
		}
		else
		{
			// Goes back to the unselected texture only when there are no touches at all.
			guiTexture.texture = unselectedGUI;
		}
	}
}
