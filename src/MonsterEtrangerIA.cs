/*
 * Runs a clickable stray monster that is removed by solving the symbol puzzle. Start adds it to
 * BordelBar.MonsterOn and to the Spawning active counter, and caches the shared map object. A
 * click opens the puzzle in COMB_LVL2 mode, bound to this object, and sets winME; the click works
 * only while the map view and the symbol window are both closed. Once win is also true, Update
 * takes the parent out of its room list, undoes the counters, adds score and destroys the object.
 * A separate ToDestroy countdown destroys it after TimeToDestroy seconds and releases the Spectre
 * recorded on collision.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class MonsterEtrangerIA : MonoBehaviour {
    public enum e_action {
        Idle,
        Sale
    };

    /// <summary>
    /// Update's reward branch needs both flags; OnMouseDown sets win false and winME true, and this
    /// class never sets win true itself.
    /// </summary>
    public bool win;
    public bool winME;

    public GameObject GuiTest;

    public BordelBar bordelbar;

    public GameObject parent;

    /// <summary>
    /// Static, so one map reference is shared by every instance; Start looks it up only while it is
    /// still null.
    /// </summary>
    public static GameObject map;

    public float i;

    public ClickOnRoom clickOnRoom;
    public GameObject room;

    public GameObject MESH;

    public bool ToDestroy;
    /// <summary>
    /// Seconds counted while ToDestroy is true; it is reset to 0 on any frame where ToDestroy is
    /// false, so the countdown starts again from zero.
    /// </summary>
    private float Timer;
    public float TimeToDestroy = 3;
    /// <summary>
    /// Spectre from the last collision; the ToDestroy path reads its SpectreIA, so a Spectre must
    /// have collided before the countdown ends.
    /// </summary>
    private GameObject save;

	// Use this for initialization
	void Start()
    {
        bordelbar = GameObject.Find("Bar").GetComponent<BordelBar>();
        GameObject.FindGameObjectWithTag("symbolMeca").GetComponent<SymbolParserWindows>().OnActive(false);

        this.animation.Play("agité");
        // Matched by the decrement in the reward branch of Update.
        bordelbar.MonsterOn += 1;
        this.room = GameObject.Find("room1");

        this.clickOnRoom = this.room.GetComponent<ClickOnRoom>();

        if (MonsterEtrangerIA.map == null)
        {
            MonsterEtrangerIA.map = GameObject.Find("map");
        }
        i += 1;

        // Decremented again in both the reward branch and the ToDestroy path of Update.
        GameObject.Find("SpawnController").GetComponent<Spawning>().MonstreOasisActifsEtEtranger += 1;
	}
	
	// Update is called once per frame
	void Update()
    {
        bordelbar = GameObject.Find("Bar").GetComponent<BordelBar>();
        if(win && winME)
        {
            // Room lists are checked from 1 to 6, and only the first one holding parent is edited;
            // if none holds it, the counter, score and bar updates below still run.
            if (GameObject.Find("SpawnController").GetComponent<Spawning>().MonsterList1.Contains(parent)) {
                GameObject.Find("SpawnController").GetComponent<Spawning>().MonsterList1.Remove(parent);
                GameObject.Find("SpawnController").GetComponent<Spawning>().MonstreEtrangerRoom1 = false;
            }
            else if (GameObject.Find("SpawnController").GetComponent<Spawning>().MonsterList2.Contains(parent)) {
                GameObject.Find("SpawnController").GetComponent<Spawning>().MonsterList2.Remove(parent);
                GameObject.Find("SpawnController").GetComponent<Spawning>().MonstreEtrangerRoom2 = false;
            }
            else if (GameObject.Find("SpawnController").GetComponent<Spawning>().MonsterList3.Contains(parent)) {
                GameObject.Find("SpawnController").GetComponent<Spawning>().MonsterList3.Remove(parent);
                GameObject.Find("SpawnController").GetComponent<Spawning>().MonstreEtrangerRoom3 = false;
            }
            else if (GameObject.Find("SpawnController").GetComponent<Spawning>().MonsterList4.Contains(parent)) {
                GameObject.Find("SpawnController").GetComponent<Spawning>().MonsterList4.Remove(parent);
                GameObject.Find("SpawnController").GetComponent<Spawning>().MonstreEtrangerRoom4 = false;
            }
            else if (GameObject.Find("SpawnController").GetComponent<Spawning>().MonsterList5.Contains(parent)) {
                GameObject.Find("SpawnController").GetComponent<Spawning>().MonsterList5.Remove(parent);
                GameObject.Find("SpawnController").GetComponent<Spawning>().MonstreEtrangerRoom5 = false;
            }
            else if (GameObject.Find("SpawnController").GetComponent<Spawning>().MonsterList6.Contains(parent)) {
                GameObject.Find("SpawnController").GetComponent<Spawning>().MonsterList6.Remove(parent);
                GameObject.Find("SpawnController").GetComponent<Spawning>().MonstreEtrangerRoom6 = false;
            }

            GameObject.Find("SpawnController").GetComponent<Spawning>().MonstreOasisActifsEtEtranger -= 1;
            GameObject.Find("ScoreManager").GetComponent<Scoring>().Score += 1000;
            GameObject.Find("ScoreManager").GetComponent<ObjectifSecondaire>().MonstreChasse++;

            this.bordelbar.MonsterOn -= 1;
            this.bordelbar.BordelDown();

        if (AudioManager.sound) {AudioManager.PlaySound("Symbole_Win");}
            // Unity destroys the object after the current frame, so the line below still runs.
            Destroy(gameObject);
            winME = false;
        }

        if (ToDestroy)
        {
            Timer += Time.deltaTime;
            if (Timer >= TimeToDestroy)
            {
                GameObject.Find("SpawnController").GetComponent<Spawning>().MonstreOasisActifsEtEtranger -= 1;
                save.GetComponent<SpectreIA>().collide = false;
                Destroy(gameObject);
            }
        }
        else
        {
            Timer = 0;
        }
	}

	public void OnMouseDown()
	{
		// The puzzle opens only when the map view is off and the symbol window is not already
		// active, so a second click while it is open does nothing.
		if (ClickOnRoom.mapOn == false && GameObject.FindGameObjectWithTag ("symbolMeca").GetComponent<SymbolParserWindows>().activeBool == false) {
			Debug.Log ("     NbSymbolEnterded : " + GameObject.Find ("SymbolMecanichs").GetComponent<SymbolTaskManager> ().NbSymbolEntered);
			GameObject.FindGameObjectWithTag ("symbolMeca").GetComponent<SymbolParserWindows>().OnActive (true);
			GameObject.FindGameObjectWithTag ("symbolMeca").GetComponent<SymbolTaskManager>().SetType((int)SymbolTaskType.COMB_LVL2);
			GameObject.FindGameObjectWithTag ("symbolMeca").GetComponent<SymbolTaskManager>().ActiveSymbolTaskManager(gameObject);
			GameObject.FindGameObjectWithTag ("symbolMeca").GetComponent<SymbolParserWindows>().SetMode();
			GameObject.FindGameObjectWithTag ("symbolMeca").GetComponent<SymbolTaskManager>().ToggleMemo(true);
			map.SetActive (false);
			gameObject.GetComponent<MonsterEtrangerIA> ().win = false;
			// Arms the reward branch, which fires once win turns true.
			gameObject.GetComponent<MonsterEtrangerIA>().winME = true;

		}
	}

    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "Spectre")
        {
            // Only objects tagged Spectre are kept; any other collision leaves save unchanged.
            save = collision.gameObject;
            if (AudioManager.sound){AudioManager.PlaySound("Spirit_Eat");}
        }
    }
}
