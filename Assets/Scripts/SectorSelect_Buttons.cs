/*
 * Passes touch events on console buttons to SectorSelect_Controller. Left and Right step through
 * sectors and Play loads one, all on touch down and only while TouchController.canTouch is set.
 * Back shows altTexture while it is pressed or held and restores its own texture on exit or
 * release. Back calls Return only on release.
 */
using UnityEngine;

[System.Serializable]
public class SectorSelect_Buttons : MonoBehaviour
{
    public ConsoleOptions button;
    public SectorSelect_Controller selectControllerScript;
    private Texture2D regTexture;
    public Texture2D altTexture;
    public TouchController touchController;

    public virtual void Start()
    {
        if (button == ConsoleOptions.Back)
        {
            // Only Back keeps its original texture, because it is the only button that swaps
            // textures.
            regTexture = (Texture2D)renderer.material.mainTexture;
        }
    }

    public virtual void OnTouchDown(Vector3 point)
    {
        if (touchController.canTouch)
        {
            if (button == ConsoleOptions.Left && touchController.canTouch)
            {
                selectControllerScript.DecreaseSector();
            }
            else if (button == ConsoleOptions.Right && touchController.canTouch)
            {
                selectControllerScript.IncreaseSector();
            }
            else if (button == ConsoleOptions.Play)
            {
                selectControllerScript.PlaySector();
            }
        }
        // The pressed texture is shown even while canTouch is false.
        if (button == ConsoleOptions.Back)
        {
            renderer.material.mainTexture = altTexture;
        }
	}

    public virtual void OnTouchUp(Vector3 point)
    {
        if (touchController.canTouch && button == ConsoleOptions.Back)
        {
            // Clearing canTouch blocks every button here until other code sets it again.
            touchController.canTouch = false;
            renderer.material.mainTexture = regTexture;
            selectControllerScript.Return();
        }
	}

    public virtual void OnTouchExit(Vector3 point)
    {
        if (button == ConsoleOptions.Back)
        {
            renderer.material.mainTexture = regTexture;
        }
    }
    public virtual void OnTouchStay(Vector3 point)
    {
        if (button == ConsoleOptions.Back)
        {
            renderer.material.mainTexture = altTexture;
        }
    }
}
