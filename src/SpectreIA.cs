/*
 * Drives one spectre. Each frame, unless it has collided, it walks toward the nearest monster
 * tagged MO or ME, and touching such a monster flags it for destruction and halts the spectre.
 * Clicking it opens a symbol puzzle tied to it. Once win and winSpectre are both true, it removes
 * itself from the first Spawning room list that holds it, clears that room's state in
 * SpectreEnter, adds score and destroys itself. Inside room1Detection it sets isOutOfCave from
 * that detector's counts, which SpectreEnter reads on exit.
 */
using System.Collections.Generic;
using UnityEngine;

public class SpectreIA : MonoBehaviour
{

    public bool win;
    public bool winSpectre;
    public bool collide;
    public BordelBar bordelbar;
    public GameObject GuiTest;
    public ClickOnRoom clickOnRoom;
    public GameObject room;
    /// <summary>
    /// Shared by every spectre; it is found by name and is hidden when a puzzle opens.
    /// </summary>
    public static GameObject map;
    public float i;

    public bool isOutOfCave;



    /// <summary>
    /// Speed is scaled by 0.01 in Update. At 50 and 60 frames per second, the spectre moves about
    /// 0.0083 units per frame, or 0.5 units per second.
    /// </summary>
    [Range(1, 100)]
    public float speed = 50f;
    // Use this for initialization
    void Start()
    {

        // Calls OnActive(false) on the symbol window when the spectre spawns, before any click can
        // open it.
        GameObject.FindGameObjectWithTag("symbolMeca").GetComponent<SymbolParserWindows>().OnActive(false);
        bordelbar = GameObject.Find("Bar").GetComponent<BordelBar>();
        room = GameObject.Find("room1");
        clickOnRoom = room.GetComponent<ClickOnRoom>();
        // Only the first spectre searches for the map; later spectres reuse the static reference.
        if (map == null)
        {
            map = GameObject.Find("map");
        }

        i += 1;
    }

    // Update is called once per frame
    void Update()
    {

        // Once a collision has set collide, this return skips the whole method, so both movement
        // and the win check below stop.
        if (this.collide == true)
            return;
        else
        {
            GetComponent<Animation>().Play("specter_move");
            GameObject closest = null;
            GameObject[] objectsMO = GameObject.FindGameObjectsWithTag("MO");
            GameObject[] objectsME = GameObject.FindGameObjectsWithTag("ME");
            // One running minimum covers both arrays, so the target is the nearest object over MO
            // and ME together. Because the comparison is strict, an equal distance keeps the
            // earlier object.
            float closestDistance = float.MaxValue;

            foreach (GameObject item in objectsMO)
            {
                float distance = Vector3.Distance(this.transform.position, item.transform.position);
                if (closest == null || distance < closestDistance)
                {
                    closestDistance = distance;
                    closest = item;
                }
          
            }


            foreach (GameObject item in objectsME)
            {
                float distance = Vector3.Distance(this.transform.position, item.transform.position);
                if (closest == null || distance < closestDistance)
                {
                    closestDistance = distance;
                    closest = item;
                }
            }
            if (closest != null)
            {
                this.transform.position = Vector3.MoveTowards(this.transform.position, closest.transform.position, this.speed * Time.deltaTime * 0.01f);

                // Keeping the spectre's own height makes LookAt turn it only around the vertical
                // axis.
                Vector3 lookPos = new Vector3(closest.transform.position.x, this.transform.position.y, closest.transform.position.z);
                this.transform.LookAt(lookPos);
            }

        }

        // OnMouseDown clears win and sets winSpectre, so this block waits until win becomes true.
        // winSpectre is still cleared after Destroy, because Destroy takes effect only after this
        // frame's update.
        if (win == true && winSpectre == true)
            {
                if (map == null)
                {
                    map = GameObject.Find("map");
                }
                GameObject[] objectsMO = GameObject.FindGameObjectsWithTag("MO");
                GameObject[] objectsME = GameObject.FindGameObjectsWithTag("ME");
                GameObject[] objectsSpectre = GameObject.FindGameObjectsWithTag("Spectre");
                if (objectsMO != null)
                {
                    foreach (GameObject item in objectsMO)
                    {
                        item.GetComponent<Animation>().enabled = true;
                    }
                }
                if (objectsME != null)
                {
                    foreach (GameObject item in objectsME)
                    {
                        item.GetComponent<Animation>().enabled = true;
                    }
                }
                if (objectsSpectre != null)
                {
                    foreach (GameObject item in objectsSpectre)
                    {
                        item.GetComponent<Animation>().enabled = true;
                    }
                }

                // The lists are checked in order from 1 to 6, and only the first one holding this
                // spectre is changed. That room's map point is hidden and its presence flag is
                // cleared.
                if (GameObject.Find("SpawnController").GetComponent<Spawning>().MonsterList1.Contains(gameObject))
                {

                    GameObject.Find("SpawnController").GetComponent<Spawning>().MonsterList1.Remove(gameObject);
                    SpectreEnter.Point1.alpha = 0;
                    SpectreEnter.spectreInRoom1 = false;
                }
                else if (GameObject.Find("SpawnController").GetComponent<Spawning>().MonsterList2.Contains(gameObject))
                {

                    GameObject.Find("SpawnController").GetComponent<Spawning>().MonsterList2.Remove(gameObject);
                    SpectreEnter.Point2.alpha = 0;
                    SpectreEnter.spectreInRoom2 = false;
                }
                else if (GameObject.Find("SpawnController").GetComponent<Spawning>().MonsterList3.Contains(gameObject))
                {

                    GameObject.Find("SpawnController").GetComponent<Spawning>().MonsterList3.Remove(gameObject);
                    SpectreEnter.Point3.alpha = 0;
                    SpectreEnter.spectreInRoom3 = false;
                }
                else if (GameObject.Find("SpawnController").GetComponent<Spawning>().MonsterList4.Contains(gameObject))
                {

                    GameObject.Find("SpawnController").GetComponent<Spawning>().MonsterList4.Remove(gameObject);
                    SpectreEnter.Point4.alpha = 0;
                    SpectreEnter.spectreInRoom4 = false;
                }
                else if (GameObject.Find("SpawnController").GetComponent<Spawning>().MonsterList5.Contains(gameObject))
                {

                    GameObject.Find("SpawnController").GetComponent<Spawning>().MonsterList5.Remove(gameObject);
                    SpectreEnter.Point5.alpha = 0;
                    SpectreEnter.spectreInRoom5 = false;
                }
                else if (GameObject.Find("SpawnController").GetComponent<Spawning>().MonsterList6.Contains(gameObject))
                {

                    GameObject.Find("SpawnController").GetComponent<Spawning>().MonsterList6.Remove(gameObject);
                    SpectreEnter.Point6.alpha = 0;
                    SpectreEnter.spectreInRoom6 = false;
                }
                // The reward is 2000 points, one more destroyed spectre counted, the bar lowered
                // and a sound played.
                GameObject.Find("ScoreManager").GetComponent<Scoring>().Score += 2000;
                GameObject.Find("ScoreManager").GetComponent<ObjectifSecondaire>().SpectreDetruit++;
                bordelbar.BordelDown();
                AudioManager.PlaySound("Symbole_Win");
                Destroy(gameObject);
                winSpectre = false;

            }
        }
    
    public void OnMouseDown()
    {
        // The click is ignored while the map is open or a symbol puzzle is already active, so only
        // one spectre at a time owns the window.
        if (!ClickOnRoom.mapOn && !GameObject.FindGameObjectWithTag("symbolMeca").GetComponent<SymbolParserWindows>().activeBool)
        {
            GameObject.FindGameObjectWithTag("symbolMeca").GetComponent<SymbolParserWindows>().OnActive(true);
            // Passes this spectre to the task manager and sets puzzle mode, then hides the map.
            GameObject.FindGameObjectWithTag("symbolMeca").GetComponent<SymbolTaskManager>().ActiveSymbolTaskManager(gameObject);
            GameObject.FindGameObjectWithTag("symbolMeca").GetComponent<SymbolTaskManager>().SetType((int)SymbolTaskType.PUZZLE);
            GameObject.FindGameObjectWithTag("symbolMeca").GetComponent<SymbolParserWindows>().SetMode();
            map.SetActive(false);
            win = false;
            winSpectre = true;
        }
    }

    /// <summary>
    /// The eat animation plays on any collision, but only MO or ME objects are flagged for
    /// destruction and stop the spectre.
    /// </summary>
    void OnCollisionEnter(Collision collision)
    {
        GetComponent<Animation>().Play("specter_eat");
        if (collision.gameObject.tag == "MO")
        {
            collision.gameObject.GetComponent<MonsterIA>().ToDestroy = true;
            collide = true;
        }
        else if (collision.gameObject.tag == "ME")
        {
            collision.gameObject.GetComponent<MonsterIA>().ToDestroy = true;
            collide = true;
        }
    }

    void OnTriggerStay(Collider colli)
    {
        if(colli.gameObject.name== "room1Detection")
        {
            Debug.Log("0000000000 Spectre dans la cave 0000000000");
            Debug.Log("Monster In Roomdetection1 : " + GameObject.Find("room1Detection").GetComponent<SpectreEnter>().MonstresInCave);
            // SpectreEnter recomputes both values on each stay. isTimeToSpectre is true only when
            // room1's list had entries, and MonstresInCave counts only entries tagged MOP or MEP.
            // So this condition holds when the room has entries but none of those monsters.
            // SpectreEnter.OnTriggerExit then destroys the spectre and forces a new spawn.
            if (GameObject.Find("room1Detection").GetComponent<SpectreEnter>().MonstresInCave == 0 && GameObject.Find("room1Detection").GetComponent<SpectreEnter>().isTimeToSpectre)
            {
                Debug.Log("0000000000 Whahey! 000000000");
                this.isOutOfCave = true;
            }
        }
    }
}
