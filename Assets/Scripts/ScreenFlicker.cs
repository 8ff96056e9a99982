/*
 * Loops forever, lerping screenMaterial's color from color0 to color1 and back, with a new random
 * speed for each round trip.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ScreenFlicker : MonoBehaviour {
	
	public Material screenMaterial;
	public Color color0;
	public Color color1;
	
	public GameObject screen0;
	public GameObject screen1;
	public GameObject screen2;

	public IEnumerator Start () {
		while (true)
		{
			// For a random r, the speed is 1/r, so each leg lasts about r seconds; r = 0.25 gives
			// 0.25 s each way.
			var speed = 1.0f / Random.Range (0.0f, 1.0f);
		    
			var t = 0.0f;
			while (t < 1) {
			    screenMaterial.color = Color32.Lerp(color0, color1, t);
			    yield return null;
			    t += Time.deltaTime * speed;
			}
			
			t = 0.0f;
			while (t < 1) {
			    screenMaterial.color = Color32.Lerp(color1, color0, t);
			    yield return null;
			    t += Time.deltaTime * speed;
			}
		}
	}
	
	public void Update () {
	}
	
	public static void Main () {}
}
