/*
 * Registers this checkpoint with the level controller once the player comes within 12 units of it.
 * Start creates a marker child half a unit above the checkpoint, turned 270 degrees about Y and
 * named after the Spawn value, then begins the proximity watch in CheckForPlayer. When the watch
 * ends, it passes respawnVisual to the controller's SetSpawn and makes the marker the controller's
 * spawnPos. Update restarts the watch whenever spawnPos names another marker, so a checkpoint
 * already passed can become current again.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class CheckPointScript : MonoBehaviour
{

	private Level_Reciever_Spawning levelRecieverScript;

	public Spawns Spawn;
	public CheckpointFollow follower;
	public RespawnVisual respawnVisual;
	private Transform thisSpawnPoint;
	private Transform playerTrans;
	/// <summary>
	/// Update sets this while a watch it started is running, so it starts only one at a time;
	/// CheckForPlayer clears it at the end.
	/// </summary>
	private bool coroutineGoing;

	public virtual void Start()
	{
		levelRecieverScript = (Level_Reciever_Spawning)GameObject.Find("Level_Controller").GetComponent(typeof(Level_Reciever_Spawning));
		// The marker is created for every Spawn value, but only the five values tested below name
		// it, parent it and store it in thisSpawnPoint.
		GameObject spawning = new GameObject();
		if (Spawn == Spawns.Spawn)
		{
			spawning.name = "PlayerSpawnPoint";
			spawning.transform.position = transform.position + new Vector3(0,0.5f,0);
			spawning.transform.rotation = Quaternion.Euler(0,270,0);
			spawning.transform.parent = transform;
			thisSpawnPoint = spawning.transform;
		}
		else if (Spawn == Spawns.First)
		{
			spawning.name = "FirstSpawnPoint";
			spawning.transform.position = transform.position + new Vector3(0,0.5f,0);
			spawning.transform.rotation = Quaternion.Euler(0,270,0);
			spawning.transform.parent = transform;
			thisSpawnPoint = spawning.transform;
		}
		else if (Spawn == Spawns.Second)
		{
			spawning.name = "SecondSpawnPoint";
			spawning.transform.position = transform.position + new Vector3(0,0.5f,0);
			spawning.transform.rotation = Quaternion.Euler(0,270,0);
			spawning.transform.parent = transform;
			thisSpawnPoint = spawning.transform;
		}
		else if (Spawn == Spawns.Third)
		{
			spawning.name = "ThirdSpawnPoint";
			spawning.transform.position = transform.position + new Vector3(0,0.5f,0);
			spawning.transform.rotation = Quaternion.Euler(0,270,0);
			spawning.transform.parent = transform;
			thisSpawnPoint = spawning.transform;
		}
		else if (Spawn == Spawns.Forth)
		{
			spawning.name = "ForthSpawnPoint";
			spawning.transform.position = transform.position + new Vector3(0,0.5f,0);
			spawning.transform.rotation = Quaternion.Euler(0,270,0);
			spawning.transform.parent = transform;
			thisSpawnPoint = spawning.transform;
		}
		playerTrans = GameObject.Find("Player").transform;
		StartCoroutine_Auto(CheckForPlayer());
	}

	public virtual void Update()
	{
		if (playerTrans == null)
			playerTrans = GameObject.Find("Player").transform;
		// Markers are compared by name, and the name depends only on Spawn, so two checkpoints
		// with the same Spawn value count as the same one here.
		if (levelRecieverScript.spawnPos.gameObject.name != thisSpawnPoint.gameObject.name && !coroutineGoing)
		{
			coroutineGoing = true;
			StartCoroutine("CheckForPlayer");
		}
	}

	public virtual IEnumerator CheckForPlayer()
	{
		// Polls once per frame; with the player at 15 units the loop keeps yielding, and at 12 or
		// less it falls through.
		while (Vector3.Distance(transform.position,playerTrans.transform.position) > 12)
		{
			yield return null;
		}
		if (Spawn == Spawns.Spawn)
		{
			levelRecieverScript.SetSpawn(respawnVisual);
			levelRecieverScript.spawnPos = thisSpawnPoint;
		}
		else if (Spawn == Spawns.First)
		{
			levelRecieverScript.SetSpawn(respawnVisual);
			levelRecieverScript.spawnPos = thisSpawnPoint;
		}
		else if (Spawn == Spawns.Second)
		{
			levelRecieverScript.SetSpawn(respawnVisual);
			levelRecieverScript.spawnPos = thisSpawnPoint;
		}
		else if (Spawn == Spawns.Third)
		{
			levelRecieverScript.SetSpawn(respawnVisual);
			levelRecieverScript.spawnPos = thisSpawnPoint;
		}
		else if (Spawn == Spawns.Forth)
		{
			levelRecieverScript.SetSpawn(respawnVisual);
			levelRecieverScript.spawnPos = thisSpawnPoint;
		}
		// Every kind except Spawn also switches its follower to Follow, so follower must be
		// assigned on those checkpoints.
		if (Spawn != Spawns.Spawn)
			follower.FollowType = FollowOptions.Follow;
		coroutineGoing = false;
	}

    public virtual void Main()
    {
    }
}
