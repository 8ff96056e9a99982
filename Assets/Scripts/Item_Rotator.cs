/*
 * Spins the object each frame, scaled by frame time and rotateSpeedModifier; randomRotate wins,
 * otherwise pivotRotate turns 45 degrees per second about the first enabled axis in x, y, z order.
 */
using UnityEngine;

public class Item_Rotator : MonoBehaviour 
{
	public bool randomRotate;
	public bool pivotRotate;
	public bool xPivotRotate;
	public bool yPivotRotate;
	public bool zPivotRotate;
	
	private int randomX;
	private int randomY;
	private int randomZ;

	public int rotateSpeedModifier = 1;
	
	void Update ()
	{
		//Create the random values for each rotation.
		randomX = Random.Range(1, 91);
		randomY = Random.Range(1, 91);
		randomZ = Random.Range(1, 91);
		
		// Integer Random.Range excludes 91, so each axis rate is redrawn every frame from 1 to 90
		// degrees per second.
		if(randomRotate)
			transform.Rotate(new Vector3(randomX,randomY,randomZ) * (Time.deltaTime * rotateSpeedModifier));
		else if(pivotRotate)
		{
			if(xPivotRotate)
				transform.Rotate(new Vector3(45,0,0) * (Time.deltaTime * rotateSpeedModifier));
			else if(yPivotRotate)
				transform.Rotate(new Vector3(0,45,0) * (Time.deltaTime * rotateSpeedModifier));
			else if(zPivotRotate)
				transform.Rotate(new Vector3(0,0,45) * (Time.deltaTime * rotateSpeedModifier));
		}
	}
}
