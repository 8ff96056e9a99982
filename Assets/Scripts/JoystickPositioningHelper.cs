/*
 * Computes the joystick GUI size, radius and position once in Awake from the saved GUISize
 * setting, and stores them in static fields for other code to read.
 */
using System;
using UnityEngine;

[Serializable]
public class JoystickPositioningHelper : MonoBehaviour
{
	public static int guiTextureHeight;

	public static int guiTextureWidth;

	public static int guiTextureX;

	public static int guiTextureY;

	public static int radius;

	private int customIntPlacement;

	private int customIntSize;

	public JoystickPositioningHelper()
	{
		customIntPlacement = 50;
		customIntSize = 75;
	}

	public virtual void Awake()
	{
		// GUISize 0, 1 and 2 divide the screen height by 5, 4 and 3, so a 1080-pixel-high screen
		// at size 1 gives 270 + 75 = 345. Any other value leaves the statics unchanged.
		if (PlayerPrefs.GetInt("GUISize") == 0)
		{
			guiTextureHeight = Screen.height / 5 + customIntSize;
			guiTextureWidth = Screen.height / 5 + customIntSize;
			radius = 50;
		}
		else if (PlayerPrefs.GetInt("GUISize") == 1)
		{
			guiTextureHeight = Screen.height / 4 + customIntSize;
			guiTextureWidth = Screen.height / 4 + customIntSize;
			radius = 75;
		}
		else if (PlayerPrefs.GetInt("GUISize") == 2)
		{
			guiTextureHeight = Screen.height / 3 + customIntSize;
			guiTextureWidth = Screen.height / 3 + customIntSize;
			radius = 100;
		}
		// Integer division makes the first term 0 for any positive width, so X comes out as 100
		// and Y as 50.
		guiTextureX = Screen.width / 2 / Screen.width + customIntPlacement * 2;
		guiTextureY = Screen.height / 2 / Screen.height + customIntPlacement;
	}
}
