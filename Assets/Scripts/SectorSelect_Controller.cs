/*
 * Keeps a selected sector between 4 and the highest unlocked level saved in PlayerPrefs. Each
 * change redraws the sector's texture, and PlaySector loads the sector number as a scene index.
 */
using UnityEngine;

[System.Serializable]
public class SectorSelect_Controller : MonoBehaviour
{
	public SectorSelect_Seat sectorSelectSeat;
	/// <summary>
	/// This is the lowest sector that DecreaseSector can reach.
	/// </summary>
	int firstSector = 4;
	public int currentSector;
	int maxUnlockedSector;

	public Texture2D[] sectorsArray;
	
	public virtual void Start ()
	{
		maxUnlockedSector = PlayerPrefs.GetInt("UnlockedLevels");
		currentSector = maxUnlockedSector;
		SectorUpdate();
	}

	public virtual void IncreaseSector ()
	{
		if(currentSector < maxUnlockedSector)
		{
			currentSector += 1;
		}
		SectorUpdate();
	}

	public virtual void DecreaseSector ()
    {
        // For example, 5 goes down to 4, and at 4 the value stays the same.
        if (currentSector >= firstSector+1)
        {
            currentSector -= 1;
        }
        SectorUpdate();
    }
	
	public virtual void PlaySector ()
	{
		Destroy(GameObject.Find("Music"));
		Application.LoadLevel(currentSector);
	}
	
	public virtual void Return ()
	{
        // The controller starts the coroutine, which runs on this controller rather than on the
        // seat.
        StartCoroutine(sectorSelectSeat.NormGuiFade(1));
	}

	/// <summary>
	/// Sectors 4 to 7 map to sectorsArray[0] to [3]. Any other value leaves the texture unchanged.
	/// </summary>
	public virtual void SectorUpdate ()
	{
		if (currentSector == 4)
		{
			renderer.material.mainTexture = sectorsArray[0];
        }
        else if (currentSector == 5)
        {
			renderer.material.mainTexture = sectorsArray[1];
        }
        else if (currentSector == 6)
        {
			renderer.material.mainTexture = sectorsArray[2];
        }
        else if (currentSector == 7)
        {
			renderer.material.mainTexture = sectorsArray[3];
        }
	}
}
