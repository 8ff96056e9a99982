using UnityEngine;
using System.Collections;

public class WalkwayFadePower : MonoBehaviour 
{
	//Attached to Walkway Graphic Volumes
	//Place next to a power switch object
	public Power powerScript;
	
	/// <summary>
	/// Starts true so the first frame with power on starts the fade-in.
	/// </summary>
	private bool poweringUp = true;
	private bool poweringDown;

	
	void Update ()
	{
		//Check that the power is powered on
		if(powerScript.powerIs == PowerIs.On)
		{	
	
			//If the walkway is to be faded in...
			if(poweringUp)
			{
				// Cleared before starting so PowerUp runs only once per power-on.
				poweringUp = false;
				StartCoroutine(PowerUp());
			}
			else if(poweringDown)
			{
				//Change the alpha value of the object to it's power value
				Color objectColor = renderer.material.color;
				objectColor.a = powerScript.powerAmount;
				renderer.material.color = objectColor;
			}
		}
		
		//If the power switch is off, then reset to begin the fading process
		else
		{
			// Turning power off resets the flags so the next power-on fades in again.
			poweringUp = true;
			poweringDown = false;
			Color objectColor = renderer.material.color;
			objectColor.a = 0;
			renderer.material.color = objectColor;
		}
	}
		
	public virtual IEnumerator PowerUp()
	{
		// Fixed speed of 2 makes the fade-in last about half a second.
		float speed = 2f;
        for (float t = 0; t < 1f && powerScript.powerIs == PowerIs.On; t += Time.deltaTime * speed)
        {
            float a = Mathf.Lerp(0, powerScript.powerAmount, t);
            Color c = renderer.material.color;
            c.a = a;
            renderer.material.color = c;
            yield return null;
			
			}
		// Hands control to the live tracking in Update only once the fade is done, and only if the
		// power is still on.
		poweringDown = powerScript.powerIs == PowerIs.On;
        }
}
