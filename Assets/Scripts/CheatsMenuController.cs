/*
 * Drives one cheat tile in the cheats menu. Its texture shows locked, unlocked or active from the
 * DatabaseEntry count and the cheat's own preference, and a touch ending on an unlocked or active
 * tile flips that preference between 0 and 1 and redraws.
 */
using UnityEngine;

public class CheatsMenuController : MonoBehaviour
{
	public Texture2D lockedFrame;
	public Texture2D unlockedFrame;
	public Texture2D activeFrame;
	
	public string playerPrefName;
	public int cheatNumber;
	
	public void Awake()
	{
		ChangeTexture();
	}
	
	public void Update()
	{
		if(Input.touches.Length <= 0)
		{
			return;
		}
		else
		{
			for(var i = 0; i < Input.touchCount; ++i)
			{
				if(guiTexture.HitTest(Input.GetTouch(i).position))
				{
					if(Input.GetTouch(i).phase == TouchPhase.Began)
					{
					}
					if(Input.GetTouch(i).phase == TouchPhase.Ended)
					{
						if(guiTexture.texture == unlockedFrame || guiTexture.texture == activeFrame)
						{
							if(PlayerPrefs.GetInt(playerPrefName) == 0)
							{
								PlayerPrefs.SetInt(playerPrefName, 1);
								ChangeTexture();
							}
							else if(PlayerPrefs.GetInt(playerPrefName) == 1)
							{
								PlayerPrefs.SetInt(playerPrefName, 0);
								ChangeTexture();
							}
						}
					}
				}
			}
		}
	}
	
	public void ChangeTexture()
	{
		// The tile stays locked unless more cheats were found than its number: with DatabaseEntry
		// 2, cheats 0 and 1 unlock and cheat 2 stays locked.
		if(PlayerPrefs.GetInt("DatabaseEntry") <= cheatNumber)
		{
			guiTexture.texture = lockedFrame;
		}
		else if(PlayerPrefs.GetInt("DatabaseEntry") >= cheatNumber)
		{
			if(PlayerPrefs.GetInt(playerPrefName) == 1)
			{
				guiTexture.texture = activeFrame;
			}
			else if(PlayerPrefs.GetInt(playerPrefName) == 0)
			{
				guiTexture.texture = unlockedFrame;
			}
		}
	}
}
