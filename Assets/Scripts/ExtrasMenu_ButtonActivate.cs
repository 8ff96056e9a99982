using UnityEngine;

/// <summary>
/// Menu button that acts on release only if the same touch began on it.
/// </summary>
[System.Serializable]
public class ExtrasMenu_ButtonActivate : MonoBehaviour {
	
	public Texture2D frame1;
	
	public Texture2D frame2;
	
	public ExtrasMenuOptions Button;
    private TouchController touchContScript;
    private MenuFadeScript menuFadeScript;

	///<summary>
	/// Whether or not each button is touched halfway through.
	///</summary>
	private bool hasTouched = false;
	
	public virtual void  Start (){
        touchContScript = GameObject.Find("TouchController").GetComponent(typeof(TouchController)) as TouchController;
        menuFadeScript = GameObject.Find("FadeController").GetComponent(typeof(MenuFadeScript)) as MenuFadeScript;
	}

    public virtual void Update()
    {//this works for ALL of this level
		// A button acts only while the shared canTouch flag is true.
			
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
						// Needed because Ended alone could come from a touch that began elsewhere
						// and slid onto the button.
						hasTouched = true;//Checks to make sure that the activated button was some how touched beforehand.
                    }
                    if (Input.GetTouch(i).phase == TouchPhase.Ended)//If the activated button has been released...
                    {
						
						//Checks to make sure you actually initiated on the button before the token was allowed to work.
						if(hasTouched){
						
							//Checks if the button is the right button, and if it's the only active button permitted at once.
							if(Button == ExtrasMenuOptions.Cheats && touchContScript.canTouch){
							
								//If so, then call function that'll change the menu over from the normal extras one to the cheats one.
								StartCoroutine(menuFadeScript.ExtrasToCheats());
							
							}
							//Checks if the button is the right button, and if it's the only active button permitted at once.
							else if(Button == ExtrasMenuOptions.Credits && touchContScript.canTouch){
							
								//Set the touchController so that there can be no other touchable tokens besides the Credit Token.
								touchContScript.canTouch = false;
							
								//If so, then call function that'll change the game scene.
								StartCoroutine(menuFadeScript.ExtraCredits());
							
							}
							//Checks if the button is the right button, and if it's the only active button permitted at once.
							else if(Button == ExtrasMenuOptions.Back  && touchContScript.canTouch){
							
								//If so, then back from extra menu to the main menu.
								StartCoroutine(menuFadeScript.ExtrasToMain());
						
							}
							//Checks if the button is the right button, and if it's the only active button permitted at once.
							else if(Button == ExtrasMenuOptions.CheatsBack  && touchContScript.canTouch){
							
								//If so, then back from cheats menu to the extras menu.
								StartCoroutine(menuFadeScript.CheatsToExtras());
						
							}
							//Checks if the button is the right button, and if it's the only active button permitted at once.
							else if(Button == ExtrasMenuOptions.MediaBack  && touchContScript.canTouch){
							
								//If so, then back from media menu to the extras menu.
								StartCoroutine(menuFadeScript.MediaToExtras());
						
							}
						}
						//Reset to default state.
						hasTouched = false;
						
                    }
                }
            }
        }
    }
}
