/*
 * A touch button for the options menu that shows frame2 while pressed and frame1 when nothing
 * touches the screen. Releasing the Back button, when the shared TouchController allows input,
 * blocks further touches and loads scene 1.
 */
using UnityEngine;

public class OptionsMenu_ButtonActivate : MonoBehaviour
{
	public Texture2D frame1;
	public Texture2D frame2;
	public OptionsMenuOptions Button;
	
	private TouchController touchContScript;
	private MenuFadeScript menuFadeScript;
	
	void Start()
	{
		touchContScript = (TouchController)GameObject.Find("TouchController").GetComponent(typeof(TouchController));
	}
	
	void Update()
	{
		if(Input.touches.Length <= 0)
		{
			guiTexture.texture = frame1;
		}
		else
		{
			for(var i = 0; i < Input.touchCount; ++i)
			{
				if(guiTexture.HitTest(Input.GetTouch(i).position))
				{
					if(Input.GetTouch(i).phase == TouchPhase.Began)
					{
						guiTexture.texture = frame2;
					}
					if(Input.GetTouch(i).phase == TouchPhase.Ended)
					{
						if(Button == OptionsMenuOptions.Back && touchContScript.canTouch)
						{
							touchContScript.canTouch = false;
							
							Application.LoadLevel(1);
						}
					}
				}
			}
		}
	}
}
