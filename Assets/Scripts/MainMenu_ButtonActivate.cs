using UnityEngine;

/// <summary>
/// Main menu button; Start and Options switch scenes, Extras fades menus, Exit saves prefs and
/// quits.
/// </summary>
[System.Serializable]
public class MainMenu_ButtonActivate : MonoBehaviour {
	
	public Texture2D frame1;
	
	public Texture2D frame2;

    public GameObject soundController;
	
	public MainMenuOptions Button;
	
	private TouchController touchContScript;

    private MenuFadeScript menuFadeScript;
	
	public virtual void  Start (){
		if(GameObject.Find("Music")){
			soundController = GameObject.Find("Music");
		}
        // Both lookups assume these objects exist in the scene, so Update fails without them.
        touchContScript = GameObject.Find("TouchController").GetComponent(typeof(TouchController)) as TouchController;
        menuFadeScript = GameObject.Find("FadeController").GetComponent(typeof(MenuFadeScript)) as MenuFadeScript;
	}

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
                    if (Input.GetTouch(i).phase == TouchPhase.Ended)//If the activated button has been released...
                    {
						
						//Checks if the button is the right button, and if it's the only active button permitted at once.
						if(Button == MainMenuOptions.Start && touchContScript.canTouch){
							
							//If so, then call function that'll change the game scene.
							touchContScript.canTouch = false;
                            // Keeps the music object alive across the scene load so music
                            // continues into the next scene.
                            DontDestroyOnLoad(soundController.gameObject);
							Application.LoadLevel(3		);
							
						}
						//Checks if the button is the right button, and if it's the only active button permitted at once.
						else if(Button == MainMenuOptions.Options && touchContScript.canTouch){
							
							//If so, then call function that'll change the options menu.
							touchContScript.canTouch = false;
                            DontDestroyOnLoad(soundController.gameObject);
							Application.LoadLevel(2);
							
						}
						//Checks if the button is the right button, and if it's the only active button permitted at once.
						else if(Button == MainMenuOptions.Extras && touchContScript.canTouch){
							
							
							//If so, then call function that'll change the "Extra" Menu
							StartCoroutine(menuFadeScript.MainToExtras());
							
						}
						//Checks if the button is the right button, and if it's the only active button permitted at once.
						else if(Button == MainMenuOptions.Exit && touchContScript.canTouch){
							
							// Preferences are written out explicitly before quitting so unlock
							// progress is kept.
							PlayerPrefs.Save();
							
							Application.Quit();
						}
						
						
                    }
                }
            }
        }
    }
}
