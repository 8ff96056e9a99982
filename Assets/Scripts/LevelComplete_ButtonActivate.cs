using UnityEngine;

[System.Serializable]
public class LevelComplete_ButtonActivate : MonoBehaviour {
	
	public Texture frame1;
	
	public Texture frame2;

    public virtual void Update()
    {//this works for ALL of this level

        //Sets a default texture for the token on the menu while no one is touching the screen.
        if (Input.touches.Length <= 0)
        {
            guiTexture.texture = frame1;
        }
		else//Otherwise...
        {
            for (int i = 0; i < Input.touchCount; i++)//Loops the number of times the user touches the screen...
            {
                if (guiTexture.HitTest(Input.GetTouch(i).position))//If a touch triggers the hitbox...
                {
                    if (Input.GetTouch(i).phase == TouchPhase.Began)//If the touch is just starting...
                    {
						guiTexture.texture = frame2;//Token gets switched to "Activated" texture state.

                    }
                    // Any release over this button loads scene 3, even if the touch started off
                    // the button.
                    if (Input.GetTouch(i).phase == TouchPhase.Ended)//If the activated button has been released...
                    {
						
						Application.LoadLevel(3);
						
						
                    }
                }
            }
        }
    }
}
