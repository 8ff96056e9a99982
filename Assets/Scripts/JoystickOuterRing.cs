/*
 * Lays out a GUITexture ring. Zeroing the transform lets pixelInset alone set its screen
 * rectangle, and the JoystickPositioningHelper offsets are then added to the inset's existing x,
 * y, width and height.
 */
using System;
using UnityEngine;

[Serializable]
public class JoystickOuterRing : MonoBehaviour
{
    public virtual void Start()
    {
        transform.position = Vector3.zero;
        transform.localScale = Vector3.zero;
        
        // Rect is a struct, so each field is changed on a copy and written back to pixelInset.
        Rect inset = guiTexture.pixelInset;
        inset.x = guiTexture.pixelInset.x + JoystickPositioningHelper.guiTextureX;
        guiTexture.pixelInset = inset;
        inset = guiTexture.pixelInset;
        inset.y = guiTexture.pixelInset.y + JoystickPositioningHelper.guiTextureY;
        guiTexture.pixelInset = inset;
        
        inset = guiTexture.pixelInset;
        inset.width = guiTexture.pixelInset.width + JoystickPositioningHelper.guiTextureWidth;
        guiTexture.pixelInset = inset;
        inset = guiTexture.pixelInset;
        inset.height = guiTexture.pixelInset.height + JoystickPositioningHelper.guiTextureHeight;
        guiTexture.pixelInset = inset;
    }
}
