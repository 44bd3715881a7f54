/*
 * Keeps one persistent object that tracks three secondary objectives and shows their descriptions
 * while level 4 is loaded. Other code raises SpectreDetruit and MonstreChasse during play. Fin
 * turns these counters and MonsterDetection.MonsterCount into bonuses on the Scoring component of
 * the same object, flags each met objective on the ScoreSave object, then loads ScoreVictory.
 */
using UnityEngine;
using UnityEngine.UI;

public class ObjectifSecondaire : MonoBehaviour {
    public int objectifNbr;

    public bool objectif1Reussi = false;
    public bool objectif2Reussi = false;
    public bool objectif3Reussi = false;

    public int SpectreDetruit;
    public int MonstreChasse;

    public Text text1;
    public Text text2;
    public Text text3;

    static GameObject Instance;

    void Start () {
        
    }
	
	void Awake () {
        //persistance
        DontDestroyOnLoad(transform.gameObject);
        
        // The first instance to wake is kept across scene loads; any later copy destroys itself,
        // so the counters are not reset.
        if (Instance == null)
        {
            Instance = gameObject;
        }
        else if (Instance != null)
        {
            Destroy(gameObject);
        }    
    }
    void Update()
    {
        //cas particulier
        if (Application.loadedLevel == 4)
        {
            // Each label is looked up by name every frame and written only if present, so scenes
            // without these labels are left alone.
            if (GameObject.Find("ObjectifSecondaire1") != null)
            {
                GameObject.Find("ObjectifSecondaire1").GetComponent<Text>().text = "Empecher les spectres noirs de manger plus de 5 monstres";

            }
            if (GameObject.Find("ObjectifSecondaire2") != null)
            {
                GameObject.Find("ObjectifSecondaire2").GetComponent<Text>().text = "Détruire 4 spectres";

            }

            if (GameObject.Find("ObjectifSecondaire3") != null)
            {
                GameObject.Find("ObjectifSecondaire3").GetComponent<Text>().text = "Chasser 5 monstres étrangers";
            }
        }
    }

    public void Fin()
    {
        //arret musique
        Fabric.FabricManager.Instance.Stop(0f);
        Debug.Log("Fin victoire");

        if (MonsterDetection.MonsterCount > 5)
        {
            objectif1Reussi = true;

            GetComponent<Scoring>().Score += 10000;

            GameObject.Find("ScoreSave").GetComponent<ScoreSave>().level1Objectif1 = true;

        }

        if(SpectreDetruit >= 4)
        {
            objectif2Reussi = true;
            GameObject.Find("ScoreSave").GetComponent<ScoreSave>().level1Objectif2 = true;

            GetComponent<Scoring>().Score += 10000; 
                   

        }

        if (MonstreChasse >= 5)
        {
  
            objectif3Reussi = true;
            GetComponent<Scoring>().Score += 10000;
            GameObject.Find("ScoreSave").GetComponent<ScoreSave>().level1Objectif3 = true;   
        }

        // This base reward is added whatever objectives were met; with objectives 2 and 3 met, the
        // total added is 20000 + 24000 = 44000.
        GetComponent<Scoring>().Score += 24000;

        if(Application.loadedLevel == 4)
        {
            // Only level 4 updates scoreLevel1, and only when the new score beats the saved one.
            if (GameObject.Find("ScoreSave").GetComponent<ScoreSave>().scoreLevel1 < GetComponent<Scoring>().Score)
            {
                GameObject.Find("ScoreSave").GetComponent<ScoreSave>().scoreLevel1 = GetComponent<Scoring>().Score;
            }
        }    
        Application.LoadLevel("ScoreVictory");
    }
}
