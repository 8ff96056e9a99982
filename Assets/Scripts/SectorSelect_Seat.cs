/*
 * Moves the player into a seat and swaps the on-screen controls for a console view, then reverses
 * it. When the Player enters the trigger, its rigidbody is frozen and the Camera_SectorSelect clip
 * plays forward on both the camera and this object. isFollowing is turned on so FixedUpdate eases
 * the player toward seatTrans, and NormGuiFade(0) swaps the controls. NormGuiFade(1) starts
 * Return, which plays both clips backwards, then restores physics and stops the following. Touch
 * input is off from Start until NormGuiFade(0) ends.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class SectorSelect_Seat : MonoBehaviour
{

	private GameObject playerGO;
	private Transform playerTrans;
	private Transform playerUpgradeTrans;
	private GameObject playerCamera;
	public Transform seatTrans;
	/// <summary>
	/// Set in OnTriggerEnter and cleared in Return; while true, FixedUpdate overrides the player's
	/// position each physics step.
	/// </summary>
	public bool isFollowing = false;

	/// <summary>
	/// Slots 0 to 3 of guiNorms and guiConsole and 0 to 2 of guiKeyboards are indexed directly, so
	/// the arrays need at least that many entries.
	/// </summary>
	public GUITexture[] guiNorms;
	public GameObject[] guiConsole;
	public GameObject[] guiKeyboards;
	public TouchController touchController;

	/// <summary>
	/// Kept after hiding so Return can reactivate it, since GameObject.Find does not return
	/// inactive objects.
	/// </summary>
	private GameObject vepsHat;

	public virtual IEnumerator Start()
	{
		// The four guiNorms slots are overwritten with scene objects found by name, whatever the
		// Inspector held.
		guiNorms[0] = (GUITexture)GameObject.Find("Move_Joystick").GetComponent(typeof(GUITexture));
		guiNorms[1] = (GUITexture)GameObject.Find("Outer_Joystick").GetComponent(typeof(GUITexture));
		guiNorms[2] = (GUITexture)GameObject.Find("GUI_Jump").GetComponent(typeof(GUITexture));
		guiNorms[3] = (GUITexture)GameObject.Find("GUI_Pause").GetComponent(typeof(GUITexture));
		playerCamera = GameObject.Find("xPlayerCamera");
		// Console pieces start fully transparent so the fade-in in NormGuiFade(0) begins from
		// zero.
		Color console0 = guiConsole[0].renderer.material.color;
		console0.a = 0;
		guiConsole[0].renderer.material.color = console0;
		Color console1 = guiConsole[1].renderer.material.color;
		console1.a = 0;
		guiConsole[1].renderer.material.color = console1;
		Color console2 = guiConsole[2].renderer.material.color;
		console2.a = 0;
		guiConsole[2].renderer.material.color = console2;
		Color console3 = guiConsole[3].renderer.material.color;
		console3.a = 0;
		guiConsole[3].renderer.material.color = console3;
		// Touch is turned off after a 0.1 s wait and stays off until NormGuiFade(0) finishes.
		yield return new WaitForSeconds(0.1f);
		touchController.canTouch = false;
	}

	public virtual void FixedUpdate()
	{
		// Each step covers a fraction of the remaining gap: with a 0.02 s step, x and z move 4%
		// and y 20%, so height settles well before the horizontal position.
		if (isFollowing)
			playerTrans.transform.position = new Vector3(Mathf.Lerp(playerTrans.transform.position.x, seatTrans.transform.position.x, Time.deltaTime * 2), Mathf.Lerp(playerTrans.transform.position.y, seatTrans.transform.position.y, Time.deltaTime * 10), Mathf.Lerp(playerTrans.transform.position.z, seatTrans.transform.position.z, Time.deltaTime * 2));
	}

	public virtual IEnumerator OnTriggerEnter( Collider theCollider )
	{
		// Only a collider named Player starts the sequence; any other is ignored.
		if (theCollider.name == "Player")
		{
			playerTrans = theCollider.transform;
			playerCamera.animation["Camera_SectorSelect"].time = 0;
			playerCamera.animation["Camera_SectorSelect"].speed = 1;
			playerCamera.animation.Play("Camera_SectorSelect");
			playerGO = theCollider.gameObject;
			// Kinematic so physics forces stop moving the player while FixedUpdate writes its
			// position.
			playerGO.rigidbody.isKinematic = true;
			isFollowing = true;
			animation["Camera_SectorSelect"].time = 0;
			animation["Camera_SectorSelect"].speed = 1;
			animation.Play("Camera_SectorSelect");
			StartCoroutine_Auto(NormGuiFade(0));
			// The hat is hidden two seconds after the clips start, while the GUI fade is still
			// running.
			yield return new WaitForSeconds(2);
			if (GameObject.Find("VEPsTopper"))
			{
				vepsHat = GameObject.Find("VEPsTopper");
				vepsHat.SetActive(false);
			}
		}
	}

	public virtual IEnumerator NormGuiFade( int fadeNumber )
	{
		if (fadeNumber == 0)
		{
			// Dividing by 2 stretches this ramp to about two seconds; the start values 0.4, 0.3,
			// 0.3 and 0.5 are the resting alphas that the fadeNumber 1 branch restores.
			for (float t = 0; t < 1; t += Time.deltaTime / 2)
			{
				Color norm0 = guiNorms[0].color;
				norm0.a = Mathf.Lerp(0.4f, 0, t);
				guiNorms[0].color = norm0;
				Color norm1 = guiNorms[1].color;
				norm1.a = Mathf.Lerp(0.3f, 0, t);
				guiNorms[1].color = norm1;
				Color norm2 = guiNorms[2].color;
				norm2.a = Mathf.Lerp(0.3f, 0, t);
				guiNorms[2].color = norm2;
				Color norm3 = guiNorms[3].color;
				norm3.a = Mathf.Lerp(0.5f, 0, t);
				guiNorms[3].color = norm3;
				yield return null;
			}
			// Deactivating the controls hides whatever alpha the loop left, since the loop exits
			// just before t reaches 1.
			guiNorms[0].gameObject.SetActive(false);
			guiNorms[1].gameObject.SetActive(false);
			guiNorms[2].gameObject.SetActive(false);
			guiNorms[3].gameObject.SetActive(false);
			guiConsole[0].gameObject.SetActive(true);
			guiConsole[1].gameObject.SetActive(true);
			guiConsole[2].gameObject.SetActive(true);
			guiConsole[3].gameObject.SetActive(true);
			// This ramp uses the full frame time, so it lasts about one second, taking console
			// alpha from 0 to 1 and keyboard alpha from 1 to 0.2.
			for (float t = 0; t < 1; t += Time.deltaTime)
			{
				Color console0 = guiConsole[0].renderer.material.color;
				console0.a = Mathf.Lerp(0, 1f, t);
				guiConsole[0].renderer.material.color = console0;
				Color console1 = guiConsole[1].renderer.material.color;
				console1.a = Mathf.Lerp(0, 1f, t);
				guiConsole[1].renderer.material.color = console1;
				Color console2 = guiConsole[2].renderer.material.color;
				console2.a = Mathf.Lerp(0, 1f, t);
				guiConsole[2].renderer.material.color = console2;
				Color console3 = guiConsole[3].renderer.material.color;
				console3.a = Mathf.Lerp(0, 1f, t);
				guiConsole[3].renderer.material.color = console3;
				Color keyboard0 = guiKeyboards[0].renderer.material.color;
				keyboard0.a = Mathf.Lerp(1f, 0.2f, t);
				guiKeyboards[0].renderer.material.color = keyboard0;
				Color keyboard1 = guiKeyboards[1].renderer.material.color;
				keyboard1.a = Mathf.Lerp(1f, 0.2f, t);
				guiKeyboards[1].renderer.material.color = keyboard1;
				Color keyboard2 = guiKeyboards[2].renderer.material.color;
				keyboard2.a = Mathf.Lerp(1f, 0.2f, t);
				guiKeyboards[2].renderer.material.color = keyboard2;
				yield return null;
			}
			touchController.canTouch = true;
		}
		if (fadeNumber == 1)
		{
			// Return runs alongside this fade, so the camera and the player start going back while
			// the console fades out.
			StartCoroutine_Auto(Return());
			for (float t = 0; t < 1; t += Time.deltaTime / 2)
			{
				Color console0 = guiConsole[0].renderer.material.color;
				console0.a = Mathf.Lerp(1f, 0, t);
				guiConsole[0].renderer.material.color = console0;
				Color console1 = guiConsole[1].renderer.material.color;
				console1.a = Mathf.Lerp(1f, 0, t);
				guiConsole[1].renderer.material.color = console1;
				Color console2 = guiConsole[2].renderer.material.color;
				console2.a = Mathf.Lerp(1f, 0, t);
				guiConsole[2].renderer.material.color = console2;
				Color console3 = guiConsole[3].renderer.material.color;
				console3.a = Mathf.Lerp(1f, 0, t);
				guiConsole[3].renderer.material.color = console3;
				Color keyboard0 = guiKeyboards[0].renderer.material.color;
				keyboard0.a = Mathf.Lerp(0.2f, 1f, t);
				guiKeyboards[0].renderer.material.color = keyboard0;
				Color keyboard1 = guiKeyboards[1].renderer.material.color;
				keyboard1.a = Mathf.Lerp(0.2f, 1f, t);
				guiKeyboards[1].renderer.material.color = keyboard1;
				Color keyboard2 = guiKeyboards[2].renderer.material.color;
				keyboard2.a = Mathf.Lerp(0.2f, 1f, t);
				guiKeyboards[2].renderer.material.color = keyboard2;
				yield return null;
			}
			guiConsole[0].gameObject.SetActive(false);
			guiConsole[1].gameObject.SetActive(false);
			guiConsole[2].gameObject.SetActive(false);
			guiNorms[0].gameObject.SetActive(true);
			guiNorms[1].gameObject.SetActive(true);
			guiNorms[2].gameObject.SetActive(true);
			guiNorms[3].gameObject.SetActive(true);
			// The controls fade back in over about two seconds, ending just under their resting
			// alphas.
			for (float t = 0; t < 1; t += Time.deltaTime / 2)
			{
				Color norm0 = guiNorms[0].color;
				norm0.a = Mathf.Lerp(0, 0.4f, t);
				guiNorms[0].color = norm0;
				Color norm1 = guiNorms[1].color;
				norm1.a = Mathf.Lerp(0, 0.3f, t);
				guiNorms[1].color = norm1;
				Color norm2 = guiNorms[2].color;
				norm2.a = Mathf.Lerp(0, 0.3f, t);
				guiNorms[2].color = norm2;
				Color norm3 = guiNorms[3].color;
				norm3.a = Mathf.Lerp(0, 0.5f, t);
				guiNorms[3].color = norm3;
				yield return null;
			}
		}
	}

	public virtual IEnumerator Return ()
	{
		if( vepsHat != null ) vepsHat.SetActive( true );
		// Speed -1 with time set to the clip length plays the clip from its end back to its start.
		playerCamera.animation["Camera_SectorSelect"].speed = -1;
		playerCamera.animation["Camera_SectorSelect"].time = playerCamera.animation["Camera_SectorSelect"].length;
		playerCamera.animation.Play("Camera_SectorSelect");
		animation["Camera_SectorSelect"].speed = -1;
		animation["Camera_SectorSelect"].time = animation["Camera_SectorSelect"].length;
		animation.Play("Camera_SectorSelect");
		// The wait uses this object's clip length, and the player is only unfrozen and released
		// after it.
		yield return new WaitForSeconds(animation["Camera_SectorSelect"].length);
		playerGO.rigidbody.isKinematic = false;
		isFollowing = false;
	}

	public virtual void Main()
	{
	}
}
