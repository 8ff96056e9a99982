using System;
using UnityEngine;

[Serializable]
public class MaterialFlicker : MonoBehaviour
{
	public Material material;		// The material to flicker.
	
	// Sets the alpha of the material to a random value every frame.
	public void  Update (){
		Color blend = material.color;
		// Each frame alpha is a random float from 0.35 to 0.5, applied to the assigned material
		// itself.
		blend.a = UnityEngine.Random.Range(0.35f,0.5f);
		material.color = blend;
	}
}
