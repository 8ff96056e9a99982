using System;
using UnityEngine;

[Serializable]
public class GUITexture_Menu_Script : MonoBehaviour
{
	private float textureWidth;					// Width of the texture.
	private float textureHeight;				// Height of the texture.
	public float customTextureHeight = 12;		// Custom height of the texture.
	public float customTextureWidth = 6;		// Custom width of the texture.
	public SpecialOptions specialOption;		// Special positioning options.
	public PlacementOptionsX placementX;		// The X placement option.
	public PlacementOptionsY placementY;		// The Y placement option.
	private int textureForFour;					// Screen height/4 - this is used frequently.
	
	private float xPosition;
	private float yPosition;
	public int zPosition;
	
	public void  Awake ()
	{
		// Zeroed so pixelInset measures from the screen's bottom left corner.
		transform.position = Vector3.zero;
		
		// Set the height and width of the texture to the custom amounts inputted.
		textureWidth = Screen.width / customTextureWidth;
		// Both sizes are fractions of screen width. On a 960 wide screen with 6 and 12, the
		// texture is 160 by 80.
		textureHeight = Screen.width / customTextureHeight;
		// Integer division, so a 640 high screen gives 160.
		textureForFour = Screen.height / 4;
		
		// Check to see if the GUITexture has a special option to run before setting its placement
		if(specialOption != SpecialOptions.None){
			// Set the GUITexture to the bottom left.
			if(specialOption == SpecialOptions.BottomLeft){
				// Integer division gives 0, so the corner options sit flush against the screen
				// edges.
				yPosition = Screen.height / 2 / Screen.height;
				xPosition = Screen.width / 2 / Screen.width;
			}
			// Set the GUITexture to the bottom right.
			else if(specialOption == SpecialOptions.BottomRight){
				yPosition = Screen.height / 2 / Screen.height;
				// Subtracting the texture width from the right edge keeps the whole texture on
				// screen.
				xPosition = Screen.width / 2 / Screen.width + Screen.width - textureWidth;
			}
			// Set the GUITexture to the top left.
			else if(specialOption == SpecialOptions.TopLeft){
				yPosition = Screen.height / 2 / Screen.height + Screen.height - textureHeight;
				xPosition = Screen.width / 2 / Screen.width;
			}
			// Set the GUITexture to the top right.
			else if(specialOption == SpecialOptions.TopRight){
				yPosition = Screen.height / 2 / Screen.height + Screen.height - textureHeight;
				xPosition = Screen.width / 2 / Screen.width + Screen.width - textureWidth;
			}
		}else{
			// Set the vertical placement for the top, middle, or bottom parts of the screen.
			if(placementY == PlacementOptionsY.First)
				yPosition = Screen.height / 2 - textureHeight / 2 + textureForFour;
			else if(placementY == PlacementOptionsY.Second)
				yPosition = Screen.height / 2 - textureHeight / 2;
			else if(placementY == PlacementOptionsY.Third)
				yPosition = Screen.height / 2 - textureHeight / 2 - textureForFour;
			
			// Set the horizontal placement for the left, center, or right parts of the screen.
			if(placementX == PlacementOptionsX.Left)
				xPosition = Screen.width / 2 - textureWidth - textureWidth / 4;
			else if(placementX == PlacementOptionsX.Right)
				xPosition = Screen.width / 2 + textureWidth / 4;
			else if(placementX == PlacementOptionsX.Center)
				xPosition = Screen.width / 2 - textureWidth / 2;
		}
		
		// Call the position function.
		Position();
		
		// Set the z position after the previous position setting functions.
		// Only z changes, after Position, so the inspector depth orders overlapping GUITextures.
		var pos = transform.position;
		pos.z = zPosition;
		transform.position = pos;
	}
	
	// Function that assigns the position to the GUITexture.
	public void  Position ()
	{
		// Called only from Awake, so later screen or size changes need another call.
		guiTexture.pixelInset = new Rect(xPosition , yPosition , textureWidth , textureHeight);
	}
}
