using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Save data kept across scene loads; only the first instance survives.
/// </summary>
public class ScoreSave : MonoBehaviour
{
    static GameObject Instance;

    /* Variables de sauvegarde */
    public int scoreTuto = 0;
    public int scoreLevel1 = 0;
    public int scoreDisplayed = 0;
    public bool level1Objectif1 = false;
    public bool level1Objectif2 = false;
    public bool level1Objectif3 = false;


    // Use this for initialization
    void Start()
    {
        
    }
    void Awake()
    {
        // Runs before the duplicate check, but a duplicate is destroyed right after anyway.
        DontDestroyOnLoad(transform.gameObject);

		if (Instance == null) {
			Instance = this.gameObject;
		} else if (Instance != null) {
			// A copy arriving with a later scene load removes itself, leaving the original values
			// intact.
			Destroy (this.gameObject);
		}
    }

    // Update is called once per frame
    void Update()
    { 
    }
}
