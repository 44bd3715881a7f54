/*
 * Resumes play from the pause screen. It reactivates the map, clears the SymbolTaskManager freeze
 * flags, restarts monster animations and spectre movement, swaps the pause canvas back for the
 * pause button and unfreezes the clock.
 */
using UnityEngine;

public class ContinueButton : MonoBehaviour {

    public Canvas PauseCanvas;
    public Canvas ButtonPause;

    // Use this for initialization
    void Start ()
	{

	}

	// Update is called once per frame
	void Update ()
    {
	
	}

    //on reprend le jeu en reprenant toute les animations de base et on lance les monstres
    public void Continue ()
    {
        // Needs a MapGetter on the same GameObject; this line reactivates that component's Map.
        GetComponent<MapGetter>().Map.SetActive(true);
        GameObject.FindGameObjectWithTag("symbolMeca").GetComponent<SymbolTaskManager>().freezeAgi = false;
        GameObject.FindGameObjectWithTag("symbolMeca").GetComponent<SymbolTaskManager>().freezeBordelBar = false;

        GameObject[] MOList = GameObject.FindGameObjectsWithTag("MO");
        GameObject[] MEList = GameObject.FindGameObjectsWithTag("ME");
        GameObject[] SpectrList = GameObject.FindGameObjectsWithTag("Spectre");

        if (MOList != null)
        {
            foreach (GameObject MO in MOList)
            {
                MO.GetComponent<Animation>().enabled = true;
                // Each "MO" monster gets its legacy Animation component re-enabled and its isDying
                // flag cleared.
                MO.GetComponent<MonsterOasisIA>().isDying = false;
            }
        }
        if (MEList != null)
        {
            foreach (GameObject ME in MEList)
            {
                ME.GetComponent<Animator>().enabled = true;
            }
        }
        if (SpectrList != null)
        {
            foreach (GameObject MC in SpectrList)
            {
                // Spectres resume at a fixed speed of 100, whatever speed they had before the
                // pause.
                MC.GetComponent<SpectreIA>().speed = 100;
            }
        }

        // The canvas swap and the timer unfreeze come last, after every monster has been restored.
        ButtonPause.gameObject.SetActive(true);
        PauseCanvas.gameObject.SetActive(false);
        GameObject.Find("Clock_Needle").GetComponent<TimerScript>().TimerFreeze = false;

    }
}
