/*
 * Handles menu buttons. Its public methods load a scene or quit, and OnMouseDown picks an action
 * from the GameObject's name: title screen, tutorial, credits or the continue window. Clicks are
 * ignored until the shared timer passes two seconds.
 */
using UnityEngine;

public class MenuButtons : MonoBehaviour
{
    public GameObject Fenetre;

    /// <summary>
    /// Static, so every MenuButtons instance adds deltaTime to this same value each frame.
    /// </summary>
    public static float timer;

    public static GameObject ScoreSave;
    public static ScoreSave scriptScoreSave;
    


	// Use this for initialization
	void Start ()
	{
        // Needs an object named "ScoreSave" in the scene; each instance overwrites these static
        // fields.
        ScoreSave = GameObject.Find("ScoreSave");
        scriptScoreSave = ScoreSave.GetComponent<ScoreSave>();
    }

	// Update is called once per frame
	void Update ()
    {
        timer += Time.deltaTime;
    }

    //ouvre une level : pour la pluspart des bouttons du menu title
    public void GoToScene(string x)
    {
        Application.LoadLevel(x);
    }

    public void EndGame()
    {
        Application.Quit();
    }

    public void OnMouseDown()
    {
        if (timer < 2.0f)
        {
            return;
        }

        GameObject.Find("SoundManager").GetComponent<SoundPlayer>().Menu();
        if (this.gameObject.name == "Main Menu")
        {
			Fabric.FabricManager.Instance.Stop(0f);
			Application.LoadLevel("TitleScreenv2");
        }

        if (this.gameObject.name == "NewGame")
        {
			Fabric.FabricManager.Instance.Stop(0f);
			Application.LoadLevel("TutorielGold");
        }

        if (this.gameObject.name == "Credits")
        {
            Application.LoadLevel("Credits");
        }

        // Selects level 1 on WorldMapButton before calling Continue on "Continuer", then hides the
        // title and makes Fenetre visible and clickable.
        if (this.gameObject.name == "Continue")
        {
            WorldMapButton.levelSelected = 1;
            GameObject.Find("Continuer").GetComponent<WorldMapButton>().Continue();

            GameObject.Find("Titre").GetComponent<CanvasGroup>().alpha = 0;
            Fenetre.GetComponent<CanvasGroup>().alpha = 1;
            Fenetre.GetComponent<CanvasGroup>().interactable = true;
            Fenetre.GetComponent<CanvasGroup>().blocksRaycasts = true;


        }

    }
}
