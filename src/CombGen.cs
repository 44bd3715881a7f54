/*
 * Picks three different symbol names at random from a fixed pool of twelve and shows them on three
 * buttons, with the pool narrowed by the clock's TimeStamp. Start fills the pool and hides every
 * button tagged "Button". Update keeps First and Last in step with the clock. A call to
 * GenerateSym_1 chains through GenerateSym_2 and GenerateSym_3 to GenCombination, and each stage
 * redraws until its symbol differs from the ones before it. GenCombination joins the names into
 * RightCombination and hands each name to a CombiButton so it can set its sprite.
 */
using UnityEngine;
using System.Collections.Generic;

public class CombGen : MonoBehaviour
{
    public string RightCombination;
    public string RightSymb_1;
    public string RightSymb_2;
    public string RightSymb_3;

    public GameObject Button1;
    public GameObject Button2;
    public GameObject Button3;
    /// <summary>
    /// Order matters: indices 0–3 hold the "_1" names, 4–7 the "_2" names and 8–11 the "_3" names,
    /// and these are the blocks the First/Last ranges in Update select.
    /// </summary>
    private List<string> symbComb = new List<string>();
    /// <summary>
    /// Inclusive index bounds into symbComb for the next draw; only Update sets them.
    /// </summary>
    private int First;
    private int Last;

    public GameObject[] Buttons;

    // Use this for initialization
    public void Start ()
    {
        symbComb.Add("Mutisme_1");
        symbComb.Add("Purification_1");
        symbComb.Add("Gavage_1");
        symbComb.Add("Apaisement_1");
        symbComb.Add("Mutisme_2");
        symbComb.Add("Purification_2");
        symbComb.Add("Gavage_2");
        symbComb.Add("Apaisement_2");
        symbComb.Add("Mutisme_3");
        symbComb.Add("Purification_3");
        symbComb.Add("Gavage_3");
        symbComb.Add("Apaisement_3");



        // GenCombination reuses this array, so Start must run before any combination is generated.
        Buttons = GameObject.FindGameObjectsWithTag("Button");
        foreach (GameObject button in Buttons)
        {
            button.SetActive(false);
        }
        GameObject.FindGameObjectWithTag("symbolMeca").GetComponent<SymbolTaskManager>().ButtonsRefresh();
    }

    //lancement en fonction du niveau réussi précédent
    void Update ()
    {
        // Each TimeStamp maps to an index range: 1 gives 0..3, 2 gives 4..7, 3 gives 0..7 and 4
        // gives 0..11. Any other value leaves the previous range in place.
        if (GameObject.Find("Clock_Needle").GetComponent<TimerScript>().TimeStamp == 1)
        {
            First = 0;
            Last = 3;
        }
        if (GameObject.Find("Clock_Needle").GetComponent<TimerScript>().TimeStamp == 2)
        {
            First = 4;
            Last = 7;
        }
        if (GameObject.Find("Clock_Needle").GetComponent<TimerScript>().TimeStamp == 3)
        {
            First = 0;
            Last = 7;
        }
        if (GameObject.Find("Clock_Needle").GetComponent<TimerScript>().TimeStamp == 4)
        {
            First = 0;
            Last = 11;
        }
    }

    //on genere le premier symbole
    public void GenerateSym_1 ()
    {
        // Random.Range with ints excludes its upper bound, so Last + 1 makes Last reachable. For
        // TimeStamp 2 this draws from 4..7, which is one of the four "_2" names.
        int nb = Random.Range(First, Last + 1);
        RightSymb_1 = symbComb[nb];

        GenerateSym_2();
	}

    //on genere le deuxieme symbole
    public void GenerateSym_2 ()
    {
        int nb = Random.Range(First, Last + 1);
        RightSymb_2 = symbComb[nb];

        // On a duplicate it recurses to draw again, so the chain only moves on once the second
        // symbol differs from the first.
        if (RightSymb_2 == RightSymb_1)
        {
            GenerateSym_2();
        }
        else
        {
            GenerateSym_3();
        }
    }

    //on genere le troisieme symbole
    public void GenerateSym_3 ()
    {
        int nb = Random.Range(First, Last + 1);
        RightSymb_3 = symbComb[nb];

        if (RightSymb_3 == RightSymb_1 || RightSymb_3 == RightSymb_2)
        {
            GenerateSym_3();
        }
        else
        {
            GenCombination();
        }

    }

    //on cache tout les symboles deja commence
    public void GenCombination()
    {

        RightCombination = RightSymb_1 + " " + RightSymb_2 + " " + RightSymb_3;

        Debug.Log(RightCombination);

        // Every tagged button is hidden first, then only the three combination buttons are shown
        // again.
        foreach (GameObject button in Buttons)
        {
            button.SetActive(false);
        }

        Button1.SetActive(true);
        Button2.SetActive(true);
        Button3.SetActive(true);

        Button1.GetComponent<CombiButton>().SpriteChange(RightSymb_1);
        Button2.GetComponent<CombiButton>().SpriteChange(RightSymb_2);
        Button3.GetComponent<CombiButton>().SpriteChange(RightSymb_3);
    }


}
