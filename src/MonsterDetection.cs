/*
 * Tracks monsters across six rooms using the six lists on the Spawning component. Each frame it
 * tints every room's red overlay by how many threatening monsters the room holds, counts the "MOP"
 * monsters, and shows that count. It calls BordelBar.GameOver while fewer than five remain.
 * Counting and MonsterCounting only add to their totals, so Update zeroes the counters before
 * calling them.
 */
using UnityEngine;
using UnityEngine.UI;

public class MonsterDetection : MonoBehaviour
{
    public GameObject RedRoom1;
    public GameObject RedRoom2;
    public GameObject RedRoom3;
    public GameObject RedRoom4;
    public GameObject RedRoom5;
    public GameObject RedRoom6;
    /// <summary>
    /// Static, so the latest count can be read without an instance; it is reset and refilled every
    /// frame.
    /// </summary>
    public static int MonsterCount;

    public CanvasGroup group1;
    public CanvasGroup group2;
    public CanvasGroup group3;
    public CanvasGroup group4;
    public CanvasGroup group5;
    public CanvasGroup group6;
    public int RedCount1;
    public int RedCount2;
    public int RedCount3;
    public int RedCount4;
    public int RedCount5;
    public int RedCount6;

    public GameObject SpawnController;
    public Spawning spawning;

    public static AngryScript angryScript;

    public Text textMC;

    // Use this for initialization
    void Start ()
	{
        textMC.GetComponent<Text>();

        // Needs a "SpawnController" object with a Spawning component and RedRoom1–6 objects that
        // each carry a CanvasGroup.
        SpawnController = GameObject.Find("SpawnController");
        spawning = SpawnController.GetComponent<Spawning>();

        RedRoom1 = GameObject.Find("RedRoom1");
        RedRoom2 = GameObject.Find("RedRoom2");
        RedRoom3 = GameObject.Find("RedRoom3");
        RedRoom4 = GameObject.Find("RedRoom4");
        RedRoom5 = GameObject.Find("RedRoom5");
        RedRoom6 = GameObject.Find("RedRoom6");

        group1 = RedRoom1.GetComponent<CanvasGroup>();
        group2 = RedRoom2.GetComponent<CanvasGroup>();
        group3 = RedRoom3.GetComponent<CanvasGroup>();
        group4 = RedRoom4.GetComponent<CanvasGroup>();
        group5 = RedRoom5.GetComponent<CanvasGroup>();
        group6 = RedRoom6.GetComponent<CanvasGroup>();

    }

    // Update is called once per frame
    void Update()
    {
        // Zeroed every frame because Counting only adds to these counters.
        RedCount1 = 0;
        RedCount2 = 0;
        RedCount3 = 0;
        RedCount4 = 0;
        RedCount5 = 0;
        RedCount6 = 0;
        Counting();

        // Alpha rises by 0.3 for each red monster: one gives 0.3 and three give 0.9.
        group1.alpha = 0.3f * RedCount1;
        group2.alpha = 0.3f * RedCount2;
        group3.alpha = 0.3f * RedCount3;
        group4.alpha = 0.3f * RedCount4;
        group5.alpha = 0.3f * RedCount5;
        group6.alpha = 0.3f * RedCount6;

        MonsterCount = 0;
        MonsterCounting();
        // The leading space is part of the text that is displayed.
        textMC.text = " " + MonsterCount;

        // This check runs every frame while the count is below five, so GameOver can be called
        // many times.
        if (MonsterCount<5)
        {
            GameObject.Find("Bar").GetComponent<BordelBar>().GameOver();
        }

    }
    /// <summary>
    /// Counts only "MOP"-tagged entries and stamps each one with the number of the list it sits in,
    /// so list N stands for room N.
    /// </summary>
    public void MonsterCounting()
    {
        //foreach test list 1-6
        foreach (GameObject MO in spawning.MonsterList1)
        {
            if (MO.tag == "MOP")
            {
                MonsterCount++;
                // GetComponentInChildren finds the MonsterOasisIA on the tagged object itself or
                // on an object below it.
                MO.GetComponentInChildren<MonsterOasisIA>().roomNbr = 1;
            }         
        }
        foreach (GameObject MO in spawning.MonsterList2)
        {
            if (MO.tag == "MOP")
            {
                MonsterCount++;
                MO.GetComponentInChildren<MonsterOasisIA>().roomNbr = 2;
            }          
        }
        foreach (GameObject MO in spawning.MonsterList3)
        {
            if (MO.tag == "MOP")
            {
                MonsterCount++;
                MO.GetComponentInChildren<MonsterOasisIA>().roomNbr = 3;
            }          
        }
        foreach (GameObject MO in spawning.MonsterList4)
        {
            if (MO.tag == "MOP")
            {
                MonsterCount++;
                MO.GetComponentInChildren<MonsterOasisIA>().roomNbr = 4;
            }          
        }
        foreach (GameObject MO in spawning.MonsterList5)
        {
            if (MO.tag == "MOP")
            {
                MonsterCount++;
                MO.GetComponentInChildren<MonsterOasisIA>().roomNbr = 5;
            }          
        }
        foreach (GameObject MO in spawning.MonsterList6)
        {
            if (MO.tag == "MOP")
            {
                MonsterCount++;
                MO.GetComponentInChildren<MonsterOasisIA>().roomNbr = 6;
            }           
        }
        
    }

    /// <summary>
    /// A room's red count adds one for each "MOP" monster whose AngryScript has GOangry set. It
    /// also adds one for each entry named "MEP(Clone)", which is the name Unity gives a copy
    /// instantiated from an object named "MEP".
    /// </summary>
    public void Counting()
    {

        //foreach test list 1-6
        foreach (GameObject MO in spawning.MonsterList1)
        {
            // The AngryScript must sit on the same object as the "MOP" tag, not on a child.
            if (MO.tag == "MOP" && MO.GetComponent<AngryScript>().GOangry == true)
            {
                RedCount1++;
            }
            // This is a name check, separate from the tag test, so such an entry counts whether or
            // not it is angry.
            if (MO.name == "MEP(Clone)")
            {
                RedCount1++;
            }
        }
        foreach (GameObject MO in spawning.MonsterList2)
        {
            if (MO.tag == "MOP" && MO.GetComponent<AngryScript>().GOangry == true)
            {
                RedCount2++;
            }
            if (MO.name == "MEP(Clone)")
            {
                RedCount2++;
            }
        }
        foreach (GameObject MO in spawning.MonsterList3)
        {
            if (MO.tag == "MOP" && MO.GetComponent<AngryScript>().GOangry == true)
            {
                RedCount3++;
            }
            if (MO.name == "MEP(Clone)")
            {
                RedCount3++;
            }
        }
        foreach (GameObject MO in spawning.MonsterList4)
        {
            if (MO.tag == "MOP" && MO.GetComponent<AngryScript>().GOangry == true)
            {
                RedCount4++;
            }
            if (MO.name == "MEP(Clone)")
            {
                RedCount4++;
            }
        }
        foreach (GameObject MO in spawning.MonsterList5)
        {
            if (MO.tag == "MOP" && MO.GetComponent<AngryScript>().GOangry == true)
            {
                RedCount5++;
            }
            if (MO.name == "MEP(Clone)")
            {
                RedCount5++;
            }
        }
        foreach (GameObject MO in spawning.MonsterList6)
        {
            if (MO.tag == "MOP" && MO.GetComponent<AngryScript>().GOangry == true)
            {
                RedCount6++;
            }
            if (MO.name == "MEP(Clone)")
            {
                RedCount6++;
            }
        }
    }
}
