using UnityEngine;
using System.Collections;

/// <summary>
/// End-of-level trigger: unlocks the next level, parks the player on the seat and fades out the
/// touch controls, or on the third level fades to black and loads scene 7.
/// </summary>
[System.Serializable]
public class LoadMainMenu : MonoBehaviour {
	
	private GameObject playerGO;
	
	private Transform playerTrans;
	
	private Transform playerUpgradeTrans;
	
	private GameObject playerCamera;
	
	public Transform seatTrans;
	
	public bool isFollowing;
	
	public GUITexture backToHubGUI;
	
	public GameObject guiGameObject;
	
	public GameObject sectorComplete;
	
	public bool isThirdLevel;
	
	public GUITexture blackScreen;
	
	public void FixedUpdate (){
		if (isFollowing) {
			// Each step closes a share of the gap to the seat: 2 times the step on x and z, 10
			// times on y, so the player settles vertically first.
			playerTrans.transform.position = new Vector3(Mathf.Lerp(playerTrans.transform.position.x, seatTrans.transform.position.x, Time.deltaTime * 2), Mathf.Lerp(playerTrans.transform.position.y, seatTrans.transform.position.y, Time.deltaTime * 10), Mathf.Lerp(playerTrans.transform.position.z, seatTrans.transform.position.z, Time.deltaTime * 2));
		}
	}

	public IEnumerator OnTriggerEnter (Collider theCollider  ){
		
		if(theCollider.name == "Player"){
			
			if(!isThirdLevel){
				
				// Only raises UnlockedLevels to the next scene index, never lowers it, so
				// replaying an early level keeps later unlocks.
				if(PlayerPrefs.GetInt("UnlockedLevels") <= Application.loadedLevel+1){
					PlayerPrefs.SetInt("UnlockedLevels", Application.loadedLevel+1);
				}
				
				playerTrans = theCollider.transform;
					
				playerCamera = GameObject.Find ( "xPlayerCamera"  );
				
				playerCamera.animation.Play("Camera_LevelComplete");
					
				playerGO = theCollider.gameObject;
					
				// Kinematic so physics does not fight the position lerp in FixedUpdate.
				playerGO.rigidbody.isKinematic = true;
					
				isFollowing = true;
				
				animation.Play();
					
			
				// The sector message fades in fully, taking about 1 second, before the controls
				// start fading.
				yield return StartCoroutine(SectorClearFade());
			
				StartCoroutine(GuiFadeOut());
			
				// Controls fade for about 2 seconds at speed 0.5, so this wait lines up the menu
				// appearing with the fade ending.
				yield return new WaitForSeconds(2);
			
				guiGameObject.SetActive(true);
			
				StartCoroutine(GuiFadeIn());
			}
			else{
				
				playerTrans = theCollider.transform;
					
				playerCamera = GameObject.Find ( "xPlayerCamera"  );
				
				playerCamera.animation.Play("Camera_LevelComplete");
					
				playerGO = theCollider.gameObject;
					
				playerGO.rigidbody.isKinematic = true;
					
				isFollowing = true;
				
				animation.Play();
					
				yield return StartCoroutine(GuiFadeOut());
				
				float  t  =  0.0f;  
      			// Every frame.  
      			while(t <  1.0f) {  
  					
					// Lerp from the start alpha color to destination alpha color based on t.  
					Color screenColor = blackScreen.color;
  					// Fades to black over about 1 second, and only then loads the next scene.
  					screenColor.a = Mathf.Lerp(0.0f, 1.0f, t);
					blackScreen.color = screenColor;
				
					// Go to next frame.  
          		yield return null;
				
          		// Increase t by the amount in speed per second.  
          		t +=  Time.deltaTime;
				
          		} 
					
				Application.LoadLevel(7);
					
	
				}
		
		
		}
		
		
	}

	public IEnumerator GuiFadeIn (){
		
		// At speed 0.5 the button takes about 2 seconds to reach full alpha.
		float speed  =  0.5f;
      // The amount we've lerped so far.  
      float t  =  0;  
		
      
      while(t <  1.0f) {  
  		
			// Lerp from the start alpha color to destination alpha color based on t.  
			Color hubColor = backToHubGUI.color;
  			hubColor.a = Mathf.Lerp(0.0f, 1.0f, t);
			backToHubGUI.color = hubColor;
			
			// Go to the next frame (else it will freeze).  
        	yield return null;
			
  			// Increase t by the amount in speed per second.  
          t +=  Time.deltaTime * speed;
      }}  
	
	/// <summary>
	/// Fades each control from its own resting alpha to 0 over about 2 seconds, then disables them
	/// so they can no longer be touched.
	/// </summary>
	public IEnumerator GuiFadeOut (){
		GUITexture moveJoy = GameObject.Find("Move_Joystick").GetComponent(typeof(GUITexture)) as GUITexture;
		
		GUITexture outerJoy = GameObject.Find("Outer_Joystick").GetComponent(typeof(GUITexture)) as GUITexture;
		
		GUITexture jumpButton = GameObject.Find("GUI_Jump").GetComponent(typeof(GUITexture)) as GUITexture;
		
		GUITexture pauseButton = GameObject.Find("GUI_Pause").GetComponent(typeof(GUITexture)) as GUITexture;
		
		float speed  =  0.5f;
		
		float  t  =  0;  
		      
		while(t <  1.0f) {  
  					
			// Lerp from the start alpha color to destination alpha color based on t.  
			Color moveColor = moveJoy.color;
  			moveColor.a = Mathf.Lerp(0.4f, 0f, t);
			moveJoy.color = moveColor;

			// Lerp from the start alpha color to destination alpha color based on t.  
			Color outerColor = outerJoy.color;
			outerColor.a = Mathf.Lerp(0.3f, 0f, t);
			outerJoy.color = outerColor;
				
			// Lerp from the start alpha color to destination alpha color based on t.  
			Color jumpColor = jumpButton.color;
			jumpColor.a = Mathf.Lerp(0.3f, 0f, t);
			jumpButton.color = jumpColor;
				
			// Lerp from the start alpha color to destination alpha color based on t.  
			Color pauseColor = pauseButton.color;
			pauseColor.a = Mathf.Lerp(0.5f, 0f, t);
			pauseButton.color = pauseColor;
				
			// Go to next frame.  
			yield return null;
				
			// Increase t by the amount in speed per second.  
			t +=  Time.deltaTime * speed;
			
		}
				
		moveJoy.gameObject.SetActive(false);
				
		outerJoy.gameObject.SetActive(false);
			
		jumpButton.gameObject.SetActive(false);
			
		pauseButton.gameObject.SetActive(false);
			
	}

	public IEnumerator SectorClearFade (){
			
		float  t  =  0.0f;  
      			// Every frame.  
      		while(t <  1.0f) {  
  					
			// Lerp from the start alpha color to destination alpha color based on t.  
			Color sectorColor = sectorComplete.renderer.material.color;
  			sectorColor.a = Mathf.Lerp(0.0f, 1.0f, t);
			sectorComplete.renderer.material.color = sectorColor;
				
			// Go to next frame.  
          	yield return null;
				
          	// Increase t by the amount in speed per second.  
          	t +=  Time.deltaTime / 1;
				
      		} 
			


}
}
