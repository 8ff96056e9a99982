using System;
using UnityEngine;

[Serializable]
public class JoystickOuterRing : MonoBehaviour
{
    public virtual void Start()
    {
        // With a zero transform, pixelInset alone places the ring in screen pixels.
        transform.position = Vector3.zero;
        transform.localScale = Vector3.zero;
        
        // The ring is shifted by the helper's offsets and grown by the same width and height the
        // jump button gets, so both scale together.
        float x = guiTexture.pixelInset.x + JoystickPositioningHelper.guiTextureX;
        Rect inset = guiTexture.pixelInset;
        inset.x = (x);
        guiTexture.pixelInset = inset;
        float y = guiTexture.pixelInset.y + JoystickPositioningHelper.guiTextureY;
        inset = guiTexture.pixelInset;
        inset.y = (y);
        guiTexture.pixelInset = inset;
        
        x = (guiTexture.pixelInset.width + JoystickPositioningHelper.guiTextureWidth);
        inset = guiTexture.pixelInset;
        inset.width = (x);
        guiTexture.pixelInset = inset;
        y = (guiTexture.pixelInset.height + JoystickPositioningHelper.guiTextureHeight);
        inset = guiTexture.pixelInset;
        inset.height = (y);
        guiTexture.pixelInset = inset;
    }
}
