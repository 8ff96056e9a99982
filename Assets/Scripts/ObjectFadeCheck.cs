/*
 * Trigger that tells up to three ObjectTransparency scripts when the Player enters or leaves.
 * playerBehindWall is set before each ShaderChanger starts, because ShaderChanger and its
 * UpdateAlpha read that flag to choose between fading to transparent and restoring the main
 * shader.
 */
using UnityEngine;

[System.Serializable]
public class ObjectFadeCheck 
  : MonoBehaviour
{
	public bool playerBehindWall;
	public ObjectTransparency[] transparencyScripts;
	public ObjectFadeCheck ()
	{
	}

	public virtual void OnTriggerEnter ( Collider theCollider  )
	{
		if (theCollider.tag == "Player") 
		{
			this.playerBehindWall = true;
			StartCoroutine (this.transparencyScripts [0].ShaderChanger());
			// Entries past the third are never started, and the array must hold at least one.
			if (this.transparencyScripts.Length >= 2)
			{	
				StartCoroutine (this.transparencyScripts [1].ShaderChanger());
			}
			if (this.transparencyScripts.Length >= 3)
			{	
				StartCoroutine (this.transparencyScripts [2].ShaderChanger());
			}
		}

	}

	public virtual void OnTriggerStay (  Collider theCollider  )
	{ 
		if (theCollider.tag == "Player") 
		{
			this.playerBehindWall = true; //Just incase someone is standing in the trigger and the player pops into the wall again.
		}
	}

	public virtual void OnTriggerExit (  Collider theCollider  )
	{
		if (theCollider.tag == "Player") 
		{
			// Cleared first so that each ShaderChanger takes its restore branch.
			this.playerBehindWall = false;
			StartCoroutine (this.transparencyScripts [0].ShaderChanger());
			if (this.transparencyScripts.Length >= 2)
			{	
				StartCoroutine (this.transparencyScripts [1].ShaderChanger());
			}
			if (this.transparencyScripts.Length >= 3)
			{	
				StartCoroutine (this.transparencyScripts [2].ShaderChanger());
			}
		}
	}

	public virtual void Main ()
	{
	}

}
