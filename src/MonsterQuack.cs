using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays this object's AudioSource whenever its UI Button is clicked.
/// </summary>
public class MonsterQuack : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
		Button button = GetComponent<Button> ();
		button.onClick.AddListener(() =>
        {
			Click();
		});

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void Click()
	{
		AudioSource AS = GetComponent<AudioSource> ();
		AS.Play ();
		Debug.Log ("Kek");
	}
}
