/*
 * While the Power component reports On, steps a pivot through four quarter-turn positions in
 * order, 0→1→2→3→0. FixedUpdate snaps pivotFolder to the angle for the current position, sets
 * powerCont and starts PivotWalkway. PivotWalkway plays the walkway animation, waits, then stores
 * the next position and clears powerCont. The next step can only start after that.
 */
using System;

using System.Collections;

using System.Collections.Generic;

using UnityEngine;



[Serializable]

public class PivotingWalkway : MonoBehaviour

{

	public Power powerScript;

	bool powerCont;

	

	public GameObject pivotWalkway;

	public int position;

	

	public Transform pivotFolder;



	public void Start () 

	{

	position = 0;

	}

	

	public void FixedUpdate () 

	{

		if(powerScript.powerIs == PowerIs.On)

		if(powerCont == false)

		{

		if(position == 0)

		{

		// Set before starting the coroutine so later FixedUpdate calls start no second pivot while
		// this one runs.
		powerCont = true;

		Quaternion rotation = pivotFolder.rotation;

		// This zeroes the quaternion's raw y component, not an Euler angle; x, z and w are kept as
		// they are.
		rotation.y = 0;

		pivotFolder.rotation = rotation;

		StartCoroutine (PivotWalkway(1));

		}



		else if(position == 1)

		{

		powerCont = true;

		pivotFolder.rotation = Quaternion.Euler(0, 90, 0);

		StartCoroutine (PivotWalkway(2));

		}



		else if(position == 2)

		{

		powerCont = true;

		pivotFolder.rotation = Quaternion.Euler(0, 180, 0);

		StartCoroutine (PivotWalkway(3));

		}



		else if(position == 3)

		{

		powerCont = true;

		pivotFolder.rotation = Quaternion.Euler(0, 270, 0);

		StartCoroutine (PivotWalkway(0));

		}

		}

	}

	

	public IEnumerator PivotWalkway(int newPos)

	{

		pivotWalkway.animation.animatePhysics = true;

		pivotWalkway.animation.Play("Level3_PivotWalkway0_0");

		// Waits for the length of the animation component's default clip.
		yield return new WaitForSeconds(pivotWalkway.animation.clip.length);

		position = newPos;

		powerCont = false;

	}

}
