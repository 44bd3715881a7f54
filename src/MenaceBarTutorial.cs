using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Gauge that rises by one per frame up to MenaceMax and swaps material by fill fraction.
/// </summary>
public class MenaceBarTutorial : MonoBehaviour {

	public List<Material> textures;
	public float MenaceMax;
	public float myMenace;
	public bool disable;

	private Material myMaterial;
	private int currentIndex;

	public float MenaceValue{
		get{return myMenace;}
	}

	// Use this for initialization
	void Start () {
	
		myMaterial = new Material (textures [0]);
		renderer.material = myMaterial;
		currentIndex = 0;

		updateMaterial ();
	}
	
	// Update is called once per frame
	void Update () {
	
		if (disable)
			return;
		if (myMenace < 0) {
			myMenace = 0;
		}
		// MenaceMax must be nonzero. With 5 materials and menace at half, index is 4 * 0.5 = 2.
		float valueIndex = (myMenace / MenaceMax);
		float index = (textures.Count - 1) * valueIndex;
		int currentMenaceIndex = (int)index;

		// The increment comes after the index is computed, so the material lags one frame.
		if(myMenace < MenaceMax)
		{
			myMenace++;
		}

		if (currentIndex != currentMenaceIndex) {
			// A new material copy is made on each change so the shared asset is never modified;
			// the copy it replaces is destroyed.
			Destroy(myMaterial);
			myMaterial = new Material (textures [currentMenaceIndex]);
			renderer.material = myMaterial;
			currentIndex = currentMenaceIndex;
		}
	}

	public void updateMaterial(){
		
		float valueIndex = (myMenace / MenaceMax);
		float index = (textures.Count - 1) * valueIndex;
		int currentMenaceIndex = (int)index;
		
		if (currentIndex != currentMenaceIndex) {
			Destroy(myMaterial);
			myMaterial = new Material (textures [currentMenaceIndex]);
			renderer.material = myMaterial;
			currentIndex = currentMenaceIndex;
		}
	}
}
