using UnityEngine;

/// <summary>
/// Clicking it brings the title menu back in place of the gameplay controls.
/// </summary>
public class GoToMainMenu : MonoBehaviour {

    public GameObject NewGame;
    public GameObject Continue;
    public GameObject Music;
    public GameObject Sound;
    public GameObject Credits;

	// Use this for initialization
	void Start ()
	{

	}

	// Update is called once per frame
	void Update ()
    {

	}

    // on revient sur le menu titre
    void OnMouseDown()
    {
        GameObject.Find("SoundManager").GetComponent<SoundPlayer>().Menu();
        GameObject.Find("Titre").transform.Translate(Vector3.right*300);
        NewGame.SetActive(true);
        Continue.SetActive(true);
        Music.SetActive(true);
        Sound.SetActive(true);
        Credits.SetActive(true);
        // GameObject.Find returns only active objects, so a second click finds nothing here once
        // these are hidden.
        GameObject.Find("Touch").SetActive(false);
        GameObject.Find("TouchPad").SetActive(false);
    }
}
