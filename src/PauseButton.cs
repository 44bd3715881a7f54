/*
 * Freezes the running level and swaps the pause button for the pause menu and objective text.
 */
using UnityEngine;
using UnityEngine.UI;

public class PauseButton : MonoBehaviour {
    
    static public GameObject map;
    public Canvas PauseCanvas;
    public Canvas ButtonPause;
    public Text ObjectifSecondaireText;

    void Start()
    {
        // map is static, so one lookup is shared by every PauseButton. It must be found before
        // Pause hides it, because GameObject.Find does not return inactive objects.
        if (map == null)
        {
            map = GameObject.Find("map");
        }
    }

    void Update()
    {
    }

    public void Pause()
    {
        GameObject.Find("SoundManager").GetComponent<SoundPlayer>().Menu();
        map.SetActive(false);
        GameObject.FindGameObjectWithTag("symbolMeca").GetComponent<SymbolTaskManager>().freezeAgi = true;
        GameObject.FindGameObjectWithTag("symbolMeca").GetComponent<SymbolTaskManager>().freezeBordelBar = true;

        // Monsters are stopped by disabling Animation and setting isDying, enemies by disabling
        // Animator, and spectres by zeroing speed; nothing in this class undoes these changes.
        GameObject[] Monster = GameObject.FindGameObjectsWithTag("MO");
        GameObject[] Enemy = GameObject.FindGameObjectsWithTag("ME");
        GameObject[] Spectre = GameObject.FindGameObjectsWithTag("Spectre");


        if (Monster != null)
        {
            foreach (GameObject M in Monster)
            {
                M.GetComponent<Animation>().enabled = false;
                M.GetComponent<MonsterOasisIA>().isDying = true;
            }
        }
        if (Enemy != null)
        {
            foreach (GameObject E in Enemy)
            { 
                E.GetComponent<Animator>().enabled = false;
            }
        }

        if (Spectre != null)
        {
            foreach (GameObject S in Spectre)
            {
                S.GetComponent<SpectreIA>().speed = 0;   
            }
        }


        ButtonPause.active = false;
        PauseCanvas.active = true;
        ObjectifSecondaireText.GetComponent<Text>().enabled = true;
    }
}
