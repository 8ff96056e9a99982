/*
 * Sector select buttons. Left and Right slide between three screen materials by animating their
 * texture x offsets, and Select loads the scene whose index is the shared static currentLevel.
 * Each tap clears TouchController.canTouch so no button acts until the coroutine or load path sets
 * it back. Start resets currentLevel and sets the offsets of screens 2 and 3 to -1.
 */
using UnityEngine;
using System.Collections;

public class SectorSelect_ButtonActivate : MonoBehaviour
{
	public Texture frame1;
	public Texture frame2;
	public TouchController touchContScript;
	
	public SectorSelectButtons button;
	public bool canTouch = true;
	
	public AudioClip buttonTouchSound;
	
	public Material screen1;
	public Material screen2;
	public Material screen3;
	
	[System.NonSerialized]
	public static int currentLevel;
	/// <summary>
	/// Both bounds are 4, so ScreenIncrease and ScreenDecrease only clamp currentLevel to 4 and
	/// re-enable touch, without sliding.
	/// </summary>
	private int lowestLevelOption = 4;
	private int highestLevelOption = 4;
	
	private GameObject musicGameObject;
	
	void Start()
	{
		// currentLevel is static, so every button instance shares one level, and the Start of each
		// instance resets it.
		currentLevel = lowestLevelOption;
		
		Vector2 offset2 = screen2.mainTextureOffset;
		offset2.x = -1;
		screen2.mainTextureOffset = offset2;
		Vector2 offset3 = screen3.mainTextureOffset;
		offset3.x = -1;
		screen3.mainTextureOffset = offset3;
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
						if(button == SectorSelectButtons.Left && touchContScript.canTouch)
						{
							touchContScript.canTouch = false;
							
							//makes it slide
							//uses the same function for reverse movement
							if(currentLevel == 4)
							{
								StartCoroutine( ScreenDecrease(screen2, screen1) );
							}
							else if(currentLevel == 5)
							{
								StartCoroutine( ScreenDecrease(screen3, screen2) );
							}
							else
							{
								touchContScript.canTouch = true;
							}
						}
						else if(button == SectorSelectButtons.Right && touchContScript.canTouch)
						{
							touchContScript.canTouch = false;
							
							if(currentLevel == 3)
							{
								StartCoroutine( ScreenIncrease(screen1, screen2));
							}
							else if(currentLevel == 4)
							{
								StartCoroutine( ScreenIncrease(screen2, screen3));
							}
							else
							{
								touchContScript.canTouch = true;
							}
						}
						else if(button == SectorSelectButtons.Select && touchContScript.canTouch)
						{
							touchContScript.canTouch = false;
							
							SelectSector();
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// At or above the top bound this only clamps. Otherwise it advances the level, plays the
	/// click, and over one second moves mainScreen's offset from 0 to 1 while secondScreen moves
	/// from -1 to 0, sliding the next screen into place.
	/// </summary>
	IEnumerator ScreenIncrease(Material mainScreen, Material secondScreen)
	{
		if(SectorSelect_ButtonActivate.currentLevel >= highestLevelOption)
		{
			SectorSelect_ButtonActivate.currentLevel = highestLevelOption;
		}
		else
		{
			currentLevel = currentLevel + 1;
			AudioSource.PlayClipAtPoint(buttonTouchSound, Vector3.zero);
			
			var speed = 1.0f;
			for(var t = 0.0f; t < 1.0f; t += Time.deltaTime * speed)
			{
				Vector2 mainOffset = mainScreen.mainTextureOffset;
				mainOffset.x = Mathf.Lerp(0, 1, t);
				mainScreen.mainTextureOffset = mainOffset;
				
				Vector2 secondOffset = secondScreen.mainTextureOffset;
				secondOffset.x = Mathf.Lerp(-1, 0, t);
				secondScreen.mainTextureOffset = secondOffset;
				
				yield return null;
			}
		}
		
		// This runs on both paths, so the clamp case still releases the touch lock.
		touchContScript.canTouch = true;
	}
	
	/// <summary>
	/// Mirror of ScreenIncrease: mainScreen moves from 0 to -1 while secondScreen moves from 1 to
	/// 0, and the level steps down instead.
	/// </summary>
	IEnumerator ScreenDecrease(Material mainScreen, Material secondScreen)
	{
		if(SectorSelect_ButtonActivate.currentLevel <= lowestLevelOption)
		{
			SectorSelect_ButtonActivate.currentLevel = lowestLevelOption;
		}
		else
		{
			currentLevel = currentLevel - 1;
			AudioSource.PlayClipAtPoint(buttonTouchSound, Vector3.zero);
			
			var speed = 1.0f;
			for(var t = 0.0f; t < 1.0f; t += Time.deltaTime * speed)
			{
				Vector2 mainOffset = mainScreen.mainTextureOffset;
				mainOffset.x = Mathf.Lerp(0, -1, t);
				mainScreen.mainTextureOffset = mainOffset;
				
				Vector2 secondOffset = secondScreen.mainTextureOffset;
				secondOffset.x = Mathf.Lerp(1, 0, t);
				secondScreen.mainTextureOffset = secondOffset;
				
				yield return null;
			}
		}
		
		touchContScript.canTouch = true;
	}
	
	void SelectSector()
	{
		// Re-enables the touch that the Select tap cleared. The Music object is destroyed so that
		// the sector scene starts without the menu music.
		touchContScript.canTouch = true;
		
		if(GameObject.Find("Music"))
		{
			musicGameObject = GameObject.Find("Music");
			Destroy(musicGameObject.gameObject);
		}
		Application.LoadLevel(SectorSelect_ButtonActivate.currentLevel);
	}
}
