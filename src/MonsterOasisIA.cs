/*
 * Drives an oasis monster in four named variants, switching each frame between calm and angry
 * behaviour. While it is angry and not dying, a Spectre entering plays a scared clip and then a
 * crazy clip. Otherwise a transition clip leads into the variant's crazy clip with small moves.
 * The first angry frame adds the monster to the Spawning counters and to BordelBar.MonsterOn,
 * guarded by actif; calm frames play the calm clip and take it back off MonsterOn. A click alarms
 * the room's monsters if a Spectre is in that room, or else opens the symbol puzzle. Solving the
 * puzzle with win set unfreezes the scene, adds score and lowers the child's MenaceBar.
 */
using UnityEngine;


public class MonsterOasisIA : MonoBehaviour {

    public enum e_action {
        Idle,
        Sale
    };

    /// <summary>
    /// Static and reassigned by every instance's Start, so all instances share the last lookup.
    /// </summary>
    public static GameObject SpawnController;
    public static Spawning spawning;

    public bool win;
    public bool winMO;
    public bool angry;
    /// <summary>
    /// Marks whether this monster is counted in MonsterOn; it keeps increments and decrements
    /// paired across Start, the angry branch, the calm branch and the win branch.
    /// </summary>
    public bool actif;
    /// <summary>
    /// Set by a Spectre collision; while it is true no angry or calm clip is played, until the win
    /// branch clears it.
    /// </summary>
    public bool isDying;
    /// <summary>
    /// Set to 1 to 4 from the exact object name in Start, while any other name leaves 0; it is
    /// compared with the task manager's symboleTypeMO to pick the stronger menace reduction.
    /// </summary>
    public float TypeMO;
    /// <summary>
    /// Selects which room list and which SpectreEnter flag OnMouseDown checks; values outside 1 to
    /// 6 always fall through to the puzzle.
    /// </summary>
    public int roomNbr;

    public BordelBar bordelbar;
    /// <summary>
    /// Set when a scared clip ends and never cleared in this class, so from then on the transition
    /// clip is cross-faded on every angry frame without a Spectre.
    /// </summary>
    public bool transition;

    public GameObject GuiTest;

    /// <summary>
    /// Set through a click in OnMouseDown on any monster of the same room, via the MOP-tagged
    /// entries of that room's list; it is cleared when the scared clip ends.
    /// </summary>
    public bool spectreEnter;
    private AngryScript goAngry;

    public GameObject parent;
    /// <summary>
    /// Holds the MenaceBar that the menace methods edit; MonsterIA reparents it under the dying
    /// object.
    /// </summary>
    public GameObject child;

    public ClickOnRoom clickOnRoom;
    public GameObject room;

    public static GameObject map;
    public float i;

    public GameObject SymbolMeca;
    public SymbolTaskManager taskManager;

    public static GameObject SoundManager;
    public static SoundPlayer soundPlayer;

    public float timer;

    public GameObject MESH;

    public bool ToDestroy;
    private float Timer;
    public float TimeToDestroy = 3;
    private GameObject save;

    /// <summary>
    /// Passed to CameraShake.Shake when a click alarms the room.
    /// </summary>
    public float amplitude = 0.1f;
    public float duration = 0.5f;

    /// <summary>
    /// Counts down from 1 to 0 in seconds and drives the bobbing step in Update.
    /// </summary>
    public float timervague = 1;
    // Use this for initialization
    void Start()
    {
        SpawnController = GameObject.Find("SpawnController");
        // Requires an object named SpawnController with a Spawning component.
        spawning = SpawnController.GetComponent<Spawning>();

        // This is an exact name match, so a renamed object, or a clone whose name gains a suffix,
        // keeps TypeMO at 0 and also skips every per-variant branch in Update.
        if (gameObject.name == "MO_Sale")
        {
            TypeMO = 1;
        }
        else if (gameObject.name == "MO_Bruyant")
        {
            TypeMO = 2;
        }
        else if (gameObject.name == "MO_Agite")
        {
            TypeMO = 3;
        }
        else if (gameObject.name == "MO_Goinfre")
        {
            TypeMO = 4;
        }

        bordelbar = GameObject.Find("Bar").GetComponent<BordelBar>();
        GameObject.FindGameObjectWithTag("symbolMeca").GetComponent<SymbolParserWindows>().OnActive(false);

        // The parent must carry an AngryScript, whose flags the win branch resets.
        goAngry = parent.GetComponent<AngryScript>();

        SymbolMeca = GameObject.Find("SymbolMecanichs");
        taskManager = SymbolMeca.GetComponent<SymbolTaskManager>();

        this.room = GameObject.Find("room1");
        this.clickOnRoom = this.room.GetComponent<ClickOnRoom>();

        // Aligns MonsterOn with the starting angry value. Because actif is then true, Update's
        // first-angry block, which also raises the Spawning counters, is skipped for a monster
        // angry at spawn.
        if (angry && actif == false)
        {
            bordelbar.MonsterOn += 1;
            actif = true;
        }
        if (angry == false && actif == true)
        {
            bordelbar.MonsterOn -= 1;
            bordelbar.BordelDown();
            actif = false;
        }

        if (MonsterOasisIA.map == null)
        {
            MonsterOasisIA.map = GameObject.Find("map");
        }
        i += 1;

		
	}

    // Update is called once per frame
    void Update()
    {
        bordelbar = GameObject.Find("Bar").GetComponent<BordelBar>();

        // GetComponentInChildren also searches this object, so it can return this same renderer.
        if (this.renderer.enabled == false)
        {
            this.GetComponentInChildren<Renderer>().renderer.enabled = false;
        }

        // IF ANGRY
        if (angry)
        {
            // IF MONTSER "AGITE"
            if (gameObject.name == "MO_Agite")
            {
                // IF SPECTRE DANS LA ROOM
                if (spectreEnter && !isDying)
                {
                    animation["monster_all_scared"].wrapMode = WrapMode.Loop;
                    animation.CrossFade("monster_all_scared", 0.1f);

                    // Waits until the scared clip is within 0.2 s of its length, then switches to
                    // the crazy clip and hands over to the no-Spectre path by clearing
                    // spectreEnter and setting transition.
                    if (animation["monster_all_scared"].time >= gameObject.animation["monster_all_scared"].length - 0.2f)
                    {
                        transform.Translate(Vector3.forward * 0.06f);
                        animation["monster_excited_crazy"].wrapMode = WrapMode.PingPong;
                        animation.CrossFade("monster_excited_crazy", 1.0f);
                        spectreEnter = false;
                        transition = true;
                    }
                }
                // SINON
                if (!isDying && !spectreEnter)
                {
                    if (transition)
                    {
                        animation["monster_excited_transition"].wrapMode = WrapMode.Loop;
                        animation.CrossFade("monster_excited_transition", 1.0f);
                    }

                    // Once the transition clip is within 2 s of its length, the monster bobs and
                    // loops the crazy clip.
                    if (animation["monster_excited_transition"].time >= gameObject.animation["monster_excited_transition"].length - 2f)
                    {
                        // Example: timervague starts at 1 and loses deltaTime each frame. From 1
                        // to 0.5 the monster moves up 0.02 per frame, from 0.5 to 0 it moves down,
                        // and then the value resets to 1, giving one bob per second.
                        timervague -= 1 * Time.deltaTime;

                        if(timervague < 0)
                        {
                            timervague = 1;
                        }
                        if (timervague < 0.5)
                        {
                            transform.Translate(-Vector3.up * 0.02f);
                        }
                        else
                        {
                            transform.Translate(Vector3.up * 0.02f);
                        }

                        animation["monster_excited_crazy"].wrapMode = WrapMode.PingPong;
                        animation.CrossFade("monster_excited_crazy", 1.0f);
                    }
                }
            }
            
            // IF MONTSER "GOINFRE"
            if (gameObject.name == "MO_Goinfre")
            {
                // IF SPECTRE DANS LA ROOM
                if (spectreEnter && !isDying)
                {
                    animation["monster_all_scared"].wrapMode = WrapMode.Loop;
                    animation.CrossFade("monster_all_scared", 0.1f);

                    // Same hand-over as the other variants, but this variant does not move.
                    if (animation["monster_all_scared"].time >= gameObject.animation["monster_all_scared"].length - 0.2f)
                    {
                        animation["monster_glutton_crazy"].wrapMode = WrapMode.PingPong;
                        animation.CrossFade("monster_glutton_crazy", 1.0f);
                        spectreEnter = false;
                        transition = true;
                    }
                }
                // SINON
                if (!isDying && !spectreEnter)
                {
                    if (transition)
                    {
                        animation["monster_glutton_transition"].wrapMode = WrapMode.Loop;
                        animation.CrossFade("monster_glutton_transition", 1.0f);
                    }

                    if (animation["monster_glutton_transition"].time >= gameObject.animation["monster_glutton_transition"].length - 2f)
                    {
                        animation["monster_glutton_crazy"].wrapMode = WrapMode.PingPong;
                        animation.CrossFade("monster_glutton_crazy", 1.0f);
                    }
                }
            }

            // IF MONTSER "SALE"
            if (gameObject.name == "MO_Sale")
            {
                // IF SPECTRE DANS LA ROOM
                if (spectreEnter && !isDying)
                {
                    animation["monster_all_scared"].wrapMode = WrapMode.Loop;
                    animation.CrossFade("monster_all_scared", 0.1f);

                    if (animation["monster_all_scared"].time >= gameObject.animation["monster_all_scared"].length - 0.2f)
                    {
                        transform.Translate(Vector3.forward * 0.005f);
                        // A single 15-degree turn on leaving the scared state.
                        transform.Rotate(Vector3.up * 15);
                        animation["monster_dirty_crazy"].wrapMode = WrapMode.PingPong;
                        animation.CrossFade("monster_dirty_crazy", 1.0f);
                        spectreEnter = false;
                        transition = true;
                    }
                }
                // SINON
                if (!isDying && !spectreEnter)
                {
                    if (transition)
                    {
                        animation["monster_dirty_transition"].wrapMode = WrapMode.Loop;
                        animation.CrossFade("monster_dirty_transition", 1.0f);
                    }

                    if (animation["monster_dirty_transition"].time >= gameObject.animation["monster_dirty_transition"].length - 2f)
                    {
                        // These steps are per frame, so the speed depends on frame rate: at 60 fps
                        // this is 0.6 units and 48 degrees per second.
                        transform.Translate(Vector3.forward * 0.01f);
                        transform.Rotate(Vector3.up * 0.8f);

                        animation["monster_dirty_crazy"].wrapMode = WrapMode.PingPong;
                        animation.CrossFade("monster_dirty_crazy", 1.0f);
                    }
                }
            }

            // IF MONTSER "BRUYANT"
            if (gameObject.name == "MO_Bruyant")
            {
                // IF SPECTRE DANS LA ROOM
                if (spectreEnter && !isDying)
                {
                    animation["monster_all_scared"].wrapMode = WrapMode.Loop;
                    animation.CrossFade("monster_all_scared", 0.1f);

                    if (animation["monster_all_scared"].time >= gameObject.animation["monster_all_scared"].length - 0.2f)
                    {
                        // The same move as the no-Spectre step below, applied once as the scared
                        // clip ends.
                        transform.Translate(Vector3.forward * 0.06f);
                        transform.Rotate(Vector3.up * 4);

                        animation["monster_screamer_crazy"].wrapMode = WrapMode.PingPong;
                        animation.CrossFade("monster_screamer_crazy", 1.0f);
                        spectreEnter = false;
                        transition = true;
                    }
                }
                // SINON
                if (!isDying && !spectreEnter)
                {
                    if (transition)
                    {
                        animation["monster_screamer_transition"].wrapMode = WrapMode.Loop;
                        animation.CrossFade("monster_screamer_transition", 1.0f);
                    }

                    if (animation["monster_screamer_transition"].time >= gameObject.animation["monster_screamer_transition"].length - 2f)
                    {
                        transform.Translate(Vector3.forward * 0.06f);
                        transform.Rotate(Vector3.up * 4);

                        animation["monster_screamer_crazy"].wrapMode = WrapMode.PingPong;
                        animation.CrossFade("monster_screamer_crazy", 1.0f);
                    }
                }
            }

            // IF PAS ACTIF (rajout au compteur : monstre actif)
            if (actif == false)
            {
                GameObject.Find("SpawnController").GetComponent<Spawning>().MonstreOasisActifs += 1;
                GameObject.Find("SpawnController").GetComponent<Spawning>().MonstreOasisActifsEtEtranger += 1;
                bordelbar.MonsterOn += 1;
                actif = true;
            }
        }

        // IF PAS ANGRY
        if (angry == false)
        {
            if (gameObject.name == "MO_Agite" && !isDying)
            {
                animation.Play("monster_excited_calm");
            }
            if (gameObject.name == "MO_Goinfre" && !isDying)
            {
                animation.Play("monster_glutton_calm");
            }
            if (gameObject.name == "MO_Sale" && !isDying)
            {
                animation.Play("monster_dirty_calm");
            }
            if (gameObject.name == "MO_Bruyant" && !isDying)
            {
                animation.Play("monster_screamer_calm");
            }

            // Only MonsterOn is undone here; the Spawning counters go down in the win branch.
            if (actif == true)
            {
                bordelbar.MonsterOn -= 1;
                bordelbar.BordelDown();
                actif = false;
            }
        }


        // win and winMO together mark a solved puzzle for this monster; OnMouseDown sets win false
        // and winMO true.
        if (win && winMO)
        {
            isDying = false;

            if (MonsterOasisIA.map == null)
            {
                MonsterOasisIA.map = GameObject.Find("map");
            }

            // Dé-gele les monstres / spectres
            GameObject[] ms = GameObject.FindGameObjectsWithTag("MO");
            GameObject[] mes = GameObject.FindGameObjectsWithTag("ME");
            GameObject[] sps = GameObject.FindGameObjectsWithTag("Spectre");
            if (ms != null)
            {
                foreach (GameObject _ms in ms)
                {
                    _ms.GetComponent<Animation>().enabled = true;
                }
            }
            if (mes != null)
            {
                foreach (GameObject _mes in mes)
                {
                    _mes.GetComponent<Animator>().enabled = true;
                }
            }
            if (sps != null)
            {
                foreach (GameObject _sps in sps)
                {
                    _sps.GetComponent<SpectreIA>().speed = 100;
                }
            }

            if (AudioManager.sound) { AudioManager.PlaySound("Symbole_Win"); }
            // Only a monster counted as active (angry) is taken off the counters and scores.
            if (actif)
            {
                GameObject.Find("SpawnController").GetComponent<Spawning>().MonstreOasisActifs -= 1;
                GameObject.Find("SpawnController").GetComponent<Spawning>().MonstreOasisActifsEtEtranger -= 1;
            }

            goAngry.GOangry = false;
            goAngry.isAlreadyAngry = false;

            // actif stays true through this frame, so the score below is paid; on the next frame
            // the calm branch lowers MonsterOn and calls BordelDown.
            angry = false;
            winMO = false;
            if (actif) GameObject.Find("ScoreManager").GetComponent<Scoring>().Score += 500;

            // A matching symbol type uses the stronger reduction.
            if (TypeMO == taskManager.symboleTypeMO)
            {
                MenaceBarDownEfficace();
            }
            else
            {
                MenaceBarDown();
            }
        }
    }

    /// <summary>
    /// GetComponentInParent checks this object first, then its ancestors, for the AngryScript.
    /// </summary>
    public void SetAngry()
    {
        angry = true;
        GetComponentInParent<AngryScript>().GOangry = true;
    }

    /// <summary>
    /// Subtracts a share of MenaceMax chosen by symbol level. With MenaceMax 120, levels 1, 2 and 3
    /// take 20, 40 and 60, and any other level changes nothing; no lower bound is applied here.
    /// </summary>
    public void MenaceBarDown()
    {
        if (taskManager.SymbolLevel == 1)
        {
            child.GetComponent<MenaceBar>().myMenace = child.GetComponent<MenaceBar>().myMenace - child.GetComponent<MenaceBar>().MenaceMax / 6;
        }
        else if (taskManager.SymbolLevel == 2)
        {
            child.GetComponent<MenaceBar>().myMenace = child.GetComponent<MenaceBar>().myMenace - child.GetComponent<MenaceBar>().MenaceMax / 3;
        }
        else if (taskManager.SymbolLevel == 3)
        {
            child.GetComponent<MenaceBar>().myMenace = child.GetComponent<MenaceBar>().myMenace - child.GetComponent<MenaceBar>().MenaceMax / 2;
        }

    }

    /// <summary>
    /// Used when the symbol type matches. With MenaceMax 120, level 1 takes 60, level 2 takes 96,
    /// and level 3 sets the menace to 0.
    /// </summary>
    public void MenaceBarDownEfficace()
    {
        if (taskManager.SymbolLevel == 1)
        {
            child.GetComponent<MenaceBar>().myMenace = child.GetComponent<MenaceBar>().myMenace - child.GetComponent<MenaceBar>().MenaceMax / 2;
        }
        else if (taskManager.SymbolLevel == 2)
        {
            child.GetComponent<MenaceBar>().myMenace = child.GetComponent<MenaceBar>().myMenace - child.GetComponent<MenaceBar>().MenaceMax * 0.8f;
        }
        else if (taskManager.SymbolLevel == 3)
        {
            child.GetComponent<MenaceBar>().myMenace = 0;
        }
    }

    public void OnMouseDown()
    {
        if (ClickOnRoom.mapOn == false && GameObject.FindGameObjectWithTag("symbolMeca").GetComponent<SymbolParserWindows>().activeBool == false)
        {
            // When a Spectre is in this monster's room, every MOP-tagged entry in that room's list
            // gets spectreEnter and the camera shakes, instead of the puzzle opening.
            if (roomNbr == 1 && SpectreEnter.spectreInRoom1 == true)
            {
                foreach (GameObject obj in spawning.MonsterList1)
                {
                    if (obj.tag == "MOP")
                    {
                        obj.GetComponentInChildren<MonsterOasisIA>().spectreEnter = true;
                    }
                }
                // Records the current position as the shake's rest point before shaking.
                CameraShake.instance.initialPosition = CameraShake.instance.transform.localPosition;
                CameraShake.instance.Shake(amplitude, duration);
            }
            else if (roomNbr == 2 && SpectreEnter.spectreInRoom2 == true)
            {
                foreach (GameObject obj in spawning.MonsterList2)
                {
                    if (obj.tag == "MOP")
                    {
                        obj.GetComponentInChildren<MonsterOasisIA>().spectreEnter = true;
                    }
                }
                CameraShake.instance.initialPosition = CameraShake.instance.transform.localPosition;
                CameraShake.instance.Shake(amplitude, duration);
            }
            else if (roomNbr == 3 && SpectreEnter.spectreInRoom3 == true)
            {
                foreach (GameObject obj in spawning.MonsterList3)
                {
                    if (obj.tag == "MOP")
                    {
                        obj.GetComponentInChildren<MonsterOasisIA>().spectreEnter = true;
                    }
                }
                CameraShake.instance.initialPosition = CameraShake.instance.transform.localPosition;
                CameraShake.instance.Shake(amplitude, duration);
            }
            else if (roomNbr == 4 && SpectreEnter.spectreInRoom4 == true)
            {
                foreach (GameObject obj in spawning.MonsterList4)
                {
                    if (obj.tag == "MOP")
                    {
                        obj.GetComponentInChildren<MonsterOasisIA>().spectreEnter = true;
                    }
                }
                CameraShake.instance.initialPosition = CameraShake.instance.transform.localPosition;
                CameraShake.instance.Shake(amplitude, duration);
            }
            else if (roomNbr == 5 && SpectreEnter.spectreInRoom5 == true)
            {
                foreach (GameObject obj in spawning.MonsterList5)
                {
                    if (obj.tag == "MOP")
                    {
                        obj.GetComponentInChildren<MonsterOasisIA>().spectreEnter = true;
                    }
                }
                CameraShake.instance.initialPosition = CameraShake.instance.transform.localPosition;
                CameraShake.instance.Shake(amplitude, duration);
            }
            else if (roomNbr == 6 && SpectreEnter.spectreInRoom6 == true)
            {
                foreach (GameObject obj in spawning.MonsterList6)
                {
                    if (obj.tag == "MOP")
                    {
                        obj.GetComponentInChildren<MonsterOasisIA>().spectreEnter = true;
                    }
                }
                CameraShake.instance.initialPosition = CameraShake.instance.transform.localPosition;
                CameraShake.instance.Shake(amplitude, duration);
            }

            else
            {

                // Same puzzle flow as the stray monster's click, but in COMB mode and followed by
                // a button refresh.
                GameObject.FindGameObjectWithTag("symbolMeca").GetComponent<SymbolParserWindows>().OnActive(true);

                GameObject.FindGameObjectWithTag("symbolMeca").GetComponent<SymbolTaskManager>().SetType((int)SymbolTaskType.COMB);

                GameObject.FindGameObjectWithTag("symbolMeca").GetComponent<SymbolTaskManager>().ActiveSymbolTaskManager(gameObject);

                GameObject.FindGameObjectWithTag("symbolMeca").GetComponent<SymbolTaskManager>().ToggleMemo(true);

                GameObject.FindGameObjectWithTag("symbolMeca").GetComponent<SymbolTaskManager>().ButtonsRefresh();

                map.SetActive(false);

                this.win = false;
                // Arms the win branch in Update, which fires once win turns true.
                this.winMO = true;
            }
        }
    }

    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "Spectre")
        {
            save = collision.gameObject;
            // Stops every clip and sets isDying, freezing this monster's animation until the win
            // branch clears the flag.
            gameObject.animation.Stop();
            if (AudioManager.sound) { AudioManager.PlaySound("Spirit_Eat"); }
            this.isDying = true;
        }
    }
}
