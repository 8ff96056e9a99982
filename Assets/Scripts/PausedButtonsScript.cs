/*
 * Handles the pause, restart and main-menu buttons. Pause is placed near the top-left at start and
 * toggles Time.timeScale between 0 and 1, showing or hiding the pause menu and darkening or
 * clearing the screenEffectGUI overlay. Restart reloads the current scene, and Main Menu loads
 * scene 1 while keeping the Music object alive. Both first set timeScale back to 1 so the next
 * scene does not start frozen. Outside a scene containing HUB, Start looks up Lives_Controller.
 */
using UnityEngine;

public class PausedButtonsScript : MonoBehaviour
{
	public Texture2D frame1;
	public Texture2D frame2;
	public PauseButtons Button;
	
	[System.NonSerialized]
	public static bool canTouch = true;
	public GameObject pauseMenu;
	public GameObject pauseButton;
	
	private int customIntPlacement = 25;
	private int customIntSize = 75;
	
	public GUITexture screenEffectGUI;
	
	public Lives_Controller livesScript;
	
	public void Start()
	{
		if(Button == PauseButtons.Pause)
		{
			transform.position = Vector3.zero;
			
			Rect customPixelInset = guiTexture.pixelInset;
			// The first term divides ints and is always 0, so x is a third of the button's own
			// width: a 90-wide button lands at 30.
			customPixelInset.x = (Screen.width / 2 / (Screen.width)) + (guiTexture.pixelInset.width / 3);
			guiTexture.pixelInset = customPixelInset;
			// y sits a quarter of the button's height below the top edge: a 480-high screen and a
			// 64-high button give 480 - 80 = 400.
			customPixelInset.y = (Screen.height / 2 / (Screen.height)) + Screen.height - (guiTexture.pixelInset.height * 1.25f);
			guiTexture.pixelInset = customPixelInset;
			var transformPos = transform.position;
			transformPos.z = 2;
			transform.position = transformPos;
		}
		
		if(GameObject.Find("HUB"))
		{ return; }
		else
		{
			livesScript = (Lives_Controller)GameObject.Find("Lives_Controller").GetComponent(typeof(Lives_Controller));
		}
	}
	
	void Update()
	{
		if(Input.touches.Length <= 0)
		{
			// With no touches the Pause button dims to half alpha, while the other buttons reset
			// to frame1.
			if(Button == PauseButtons.Pause)
			{
				Color customColor = guiTexture.color;
				customColor.a = 0.5f;
				guiTexture.color = customColor;
			}
			else
			{
				guiTexture.texture = frame1;
			}
		}	
		else
		{
			int i = 0;
			for(; i < Input.touchCount; ++i)
			{
				if(guiTexture.HitTest(Input.GetTouch(i).position))
				{
					if(Input.GetTouch(i).phase == TouchPhase.Began)
					{
						if(Button == PauseButtons.Pause)
						{
							Color customColor = guiTexture.color;
							customColor.a = 1.0f;
							guiTexture.color = customColor;
						}
						else
						{
							guiTexture.texture = frame2;
						}
					}
					if(Input.GetTouch(i).phase == TouchPhase.Ended)
					{
						if(Button == PauseButtons.Pause && canTouch)
						{
							// A timeScale of 0 means the game is paused, so this release resumes
							// it.
							if(Time.timeScale == 0)
							{
								Time.timeScale = 1;
								
								//resume
								screenEffectGUI.color = Color.white;
								Color overlayColor = screenEffectGUI.color;
								overlayColor.a = 0;
								screenEffectGUI.color = overlayColor;
								guiTexture.texture = frame1;
								pauseMenu.gameObject.SetActive(false);
							}
							else
							{
								//Pause
								pauseMenu.gameObject.SetActive(true);
								screenEffectGUI.color = Color.black;
								Color overlayColor = screenEffectGUI.color;
								overlayColor.a = 0.3f;
								screenEffectGUI.color = overlayColor;
								guiTexture.texture = frame2;
								
								if(GameObject.Find("HUB"))
								{ }
								else
								{
									// Outside the HUB scene a pause flashes the lives display; -1 keeps its number.
									livesScript.LivesUpdate(-1);
								}
								
								Time.timeScale = 0;
							}
						}
						else if(Button == PauseButtons.Restart && canTouch)
						{
							Time.timeScale = 1;
							canTouch = true;
							
							Application.LoadLevel(Application.loadedLevel);
						}
						else if(Button == PauseButtons.Main_Menu && canTouch)
						{
							Time.timeScale = 1;
							canTouch = true;
							
							// Music is kept alive across the load so it goes on playing in the
							// menu; the sector select screen destroys it when a sector is chosen.
							if(GameObject.Find("Music"))
							{
								DontDestroyOnLoad(GameObject.Find("Music"));
							}
							
							Application.LoadLevel(1);
						}
					}
				}
			}
		}
	}
}
