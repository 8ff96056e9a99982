using UnityEngine;

[System.Serializable]
public class MainMenu_Music 
	: MonoBehaviour
{
	public GameObject musicPrefab; //This will be our Music object.
	public MainMenu_Music ()
	{
	}

	public virtual void Start ()
	{
		//This code will set the Music_Manager over to the game.
		if (GameObject.Find ("Music") == null) 
		{
			// Created only when no object named "Music" exists, so one kept from an earlier scene
			// stops a second being made.
			var music = (GameObject)Instantiate(this.musicPrefab, Vector3.zero, Quaternion.identity);
			music.name = this.musicPrefab.name; //This says that the instantiated prefab will use the name of the prefab given to it.
		}

	}

	public virtual void Main ()
	{
	}

}
