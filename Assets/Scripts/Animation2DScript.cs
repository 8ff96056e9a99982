/*
 * Cycles the renderer's main texture through frames at framesPerSecond, keyed to total game time
 * rather than per-frame deltas.
 */
using System;


using UnityEngine;



[Serializable]

public class Animation2DScript : MonoBehaviour

{

	public Texture2D[] frames;

	public float framesPerSecond;

	

	public Animation2DScript()

	{

		framesPerSecond = 10f;

	}



	public void Update () 

	{

		int index = (int)(Time.time * framesPerSecond);

		// At 10 fps and 2.35 s the index is 23, which with 8 frames wraps to frame 7.
		index = index % frames.Length;

		GetComponent<Renderer>().material.mainTexture = frames[index];

	}

}
