/*
 * Drives the world-map menu buttons, which share one detail window and score data through static
 * fields. Each button's Start looks up the "ScoreSave" and "Fenetre" objects and hides the window.
 * OnMouseDown branches on the clicked object's name to open or close the window, pick a level or
 * load a scene. Continue fills the score and objective texts from ScoreSave flags.
 */
using UnityEngine;
using UnityEngine.UI;

public class WorldMapButton : MonoBehaviour {

	public static GameObject ScoreSave;
	public static ScoreSave scriptScoreSave;
	public static GameObject Fenetre;
	public static CanvasGroup group;

	public Text Score;
	public Text ObjectifSecondaire1;
	public Text ObjectifSecondaire2;
	public Text ObjectifSecondaire3;
	public Text Chargement;

	/// <summary>
	/// Static, so the chosen level stays set across scene loads for the rest of the session. Its
	/// value 0 sends "Continuer" to the tutorial scene.
	/// </summary>
	public static int levelSelected =0;

	// Use this for initialization
	void Start () {

		ScoreSave = GameObject.Find("ScoreSave");
		scriptScoreSave = ScoreSave.GetComponent<ScoreSave>();
		Fenetre = GameObject.Find("Fenetre");
		group = Fenetre.GetComponent<CanvasGroup>();
		// Each button instance repeats these lookups, so the statics hold whatever the last Start
		// found.
		group.alpha= 0;
	}

	public void EndGame()
	{
		Application.Quit();
	}

	public void Continue()
	{
		// Each objective line shows its plain text, with " [REUSSI]" appended when the matching
		// level1 flag is true.
		Score.GetComponent<Text>().text = "" + scriptScoreSave.scoreDisplayed;

		if (!scriptScoreSave.level1Objectif1) {
			ObjectifSecondaire1.GetComponent<Text>().text = "Empecher les spectres noirs de manger plus de 5 monstres";
		}
		else if(scriptScoreSave.level1Objectif1){
			ObjectifSecondaire1.GetComponent<Text>().text = "Empecher les spectres noirs de manger plus de 5 monstres [REUSSI]";
		}

		if (!scriptScoreSave.level1Objectif2) {
			ObjectifSecondaire2.GetComponent<Text>().text = "Détruire 4 spectres";
		}
		else if(scriptScoreSave.level1Objectif2){
			ObjectifSecondaire2.GetComponent<Text>().text = "Détruire 4 spectres [REUSSI]";
		}

		if (!scriptScoreSave.level1Objectif3) {
			ObjectifSecondaire3.GetComponent<Text>().text = "Chasser 5 monstres étrangers";
		}
		else if(scriptScoreSave.level1Objectif3){
			ObjectifSecondaire3.GetComponent<Text>().text = "Chasser 5 monstres étrangers [REUSSI]";
		}
	}

	public void OnMouseDown() {
		GameObject.Find ("SoundManager").GetComponent<SoundPlayer> ().Menu ();
		// "Retour" closes the window and shows the title again; any other name opens it and makes
		// it clickable.
		if (gameObject.name == "Retour") {
			group.alpha= 0;
			group.blocksRaycasts = false;
			group.interactable = false;
				GameObject.Find ("Titre").GetComponent<CanvasGroup> ().alpha = 1;
		} else if (gameObject.name != "Retour") {
			group.alpha = 1;
			group.blocksRaycasts = true;
			group.interactable = true;

			Debug.Log (this.gameObject.name);
			if(gameObject.name == "Level 1"){
				scriptScoreSave.scoreDisplayed = scriptScoreSave.scoreLevel1;
				levelSelected = 1;
			}
			else if (gameObject.name == "Continuer") {
				// With no level picked the tutorial scene loads. With level 1 the Scoring score is
				// zeroed before the "Chargement" scene loads.
				if (levelSelected == 0) {
					Application.LoadLevel ("Tuto");
				}
				else if(levelSelected ==1){
					GameObject.Find ("ScoreManager").GetComponent<Scoring> ().Score = 0;
			Application.LoadLevel("Chargement");
			}
				
			}
			// Runs for every button except "Retour", so the score label follows the last selected
			// level.
			Score.GetComponent<Text> ().text = "" + scriptScoreSave.scoreDisplayed;

			// Compares against "Continue", not "Continuer", so the objective texts are refreshed
			// only by a button with that exact name.
			if (gameObject.name == "Continue") {
				if (!scriptScoreSave.level1Objectif1) {
					ObjectifSecondaire1.GetComponent<Text> ().text = "Empecher les spectres noirs de manger plus de 5 monstres";
				} else if (scriptScoreSave.level1Objectif1) {
					ObjectifSecondaire1.GetComponent<Text> ().text = "Empecher les spectres noirs de manger plus de 5 monstres [REUSSI]";
				}

				if (!scriptScoreSave.level1Objectif2) {
					ObjectifSecondaire2.GetComponent<Text> ().text = "Détruire 4 spectres";
				} else if (scriptScoreSave.level1Objectif2) {
					ObjectifSecondaire2.GetComponent<Text> ().text = "Détruire 4 spectres [REUSSI]";
				}

				if (!scriptScoreSave.level1Objectif3) {
					ObjectifSecondaire3.GetComponent<Text> ().text = "Chasser 5 monstres étrangers";
				} else if (scriptScoreSave.level1Objectif3) {
					ObjectifSecondaire3.GetComponent<Text> ().text = "Chasser 5 monstres étrangers [REUSSI]";
				}
			}
				
		}
	}
}
