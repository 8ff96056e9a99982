using UnityEngine;
using System.Collections;

[System.Serializable]
public class Music_Manager 
	: MonoBehaviour
{
	public AudioClip ambient1;
	public AudioClip ambient2;
	public AudioClip[] song1; //These will be dropped in. These will be used for the actual game levels.
	public AudioClip[] song2; //These will be dropped in. These ill be used for the actual game levels.
	public AudioClip[] song3; //These will be dropped in. These will be used for the actual game levels.
	public Songs song; //This will be used to set what song is played. 
	private int BGM; //This is used to tell if the coroutine is being run or not.
	public Music_Manager ()
	{
	}

	public virtual void Start ()
	{
		if (PlayerPrefs.GetInt ("BGM001") == 1) 
		{
			//Checks to see if the BGM is on.
			this.BGM = 1;
			// Random.Range with ints excludes the upper bound, so i is 1, 2 or 3.
			int i = Random.Range (1, 4);
			if (i == 1) //This will pick song1
			{
				this.song = Songs.Song1;
			} 
			else if (i == 2) //This will pick song2
			{
				// An empty song2 or song3 falls back to Song1, so Update never indexes an empty
				// array for those picks.
				if (this.song2.Length <= 0) //This checks to see if there is a song in song2.
				{
					this.song = Songs.Song1;
				} 
				else 
				{
					this.song = Songs.Song2;
				}
			} 
			else if (i == 3) //this will pick song3
			{
				if (this.song3.Length <= 0)  //This checks to see if there is a song in song3.
				{
					this.song = Songs.Song1;
				} 
				else 
				{
					this.song = Songs.Song3;
				}
			}

		} 
		else 
		{
			//In case the BGM is off we go into the ambient sounds.
			this.BGM = 0;
			StartCoroutine (this.PickSongAmbient (0));
		}
	}

	public virtual void Update ()
	{
		if (!audio.isPlaying) //if there is no music play then we start picking something to play.
		{
			if (this.BGM == 1) 
			{
				//This set of if else statements are what Randomly assigns a song to the song type.
				if (this.song == Songs.Song1) //This will use songs from song1
				{
					// song1 must hold at least one clip, since it is the fallback for every pick.
					audio.clip = this.song1 [Random.Range (0, this.song1.Length)];
					audio.Play ();
				} 
				else if (this.song == Songs.Song2) //This will use songs from song2 (will use song1 if song2 is empty).
				{
					audio.clip = this.song2 [Random.Range (0, this.song2.Length)];
					audio.Play ();
				} 
				else if (this.song == Songs.Song3) //This will use songs from song3 (will use song1 if song3 is empty).
				{
					audio.clip = this.song3 [Random.Range (0, this.song3.Length)];
					audio.Play ();
					// Only song3 loops; song1 and song2 stop after one play, so Update picks a new
					// clip from the same list.
					audio.loop = true; //This will loop song3
				}
			} 
			else if (this.BGM == 0) //This randomly picks the ambient to show up. It loops into this as well so there will be a brief pause before anymore music (ambient or song) is played.
			{
				// Runs only while BGM is 0: PickSongAmbient sets 2 while it waits, so one wait runs
				// at a time.
				StartCoroutine (this.PickSongAmbient (Random.Range (5, 20)));
			}
		}
	}

	/// <summary>
	/// Waits waitTime seconds, plays ambient1 or ambient2 if nothing is playing, then resets BGM to
	/// 0 so Update can schedule the next one.
	/// </summary>
	public virtual IEnumerator PickSongAmbient (  int waitTime  )
	{
		//This will play a cool moody ambient song when the game determines that a song is not required to playback.
		this.BGM = 2; //This is the wait state that does not pick for ambient behavior.
		yield return new WaitForSeconds (waitTime); //This will hold a brief second before possibly we go into the ambient songs.
		if (!audio.isPlaying) //If the audio is not playing this will continue.
		{
			// Gives 1 or 2 because the upper bound is excluded.
			var ambientSong = Random.Range (1, 3); //Picks from two ambient songs.
			if (ambientSong == 1) //Plays the 1st ambient song.
			{
				audio.clip = this.ambient1;
				audio.Play ();
			} 
			else //Plays the 2nd ambient song.
			{
				audio.clip = this.ambient2;
				audio.Play ();
			}
		}
		this.BGM = 0;
	}

	public virtual void Main ()
	{
	}

}
