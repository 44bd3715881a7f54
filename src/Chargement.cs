using UnityEngine;

public class Chargement : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Pass-through scene: it forwards straight to MonsterAllergy when it starts.
		Application.LoadLevel("MonsterAllergy");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
