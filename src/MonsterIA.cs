/*
 * Handles the timed removal of a monster once ToDestroy is set. While the flag is set, Update
 * takes the parent out of the first Spawning room list that holds it, clears that room's flag for
 * objects tagged ME, and adds to Timer. When Timer reaches TimeToDestroy, it releases the Spectre
 * saved on collision and schedules AfterAnim. For MO that call comes after the 1.667-second death
 * clip; for ME it comes at once. AfterAnim lowers BordelBar.MonsterOn and destroys the object, and
 * an object with neither tag never reaches it.
 */
using UnityEngine;
using System.Collections.Generic;

public class MonsterIA : MonoBehaviour {

    public bool ToDestroy;
    private float Timer;
    public float TimeToDestroy = 3;
    /// <summary>
    /// Set by OnCollisionEnter and read when the countdown ends, so a Spectre must have collided
    /// first.
    /// </summary>
    private GameObject save;
    public GameObject parent;

    // Use this for initialization
    void Start ()
    {
    }

    // Update is called once per frame
    void Update ()
    {
        if(ToDestroy)
        {
            // This runs on every frame of the countdown; List.Remove drops one entry per call, so
            // later frames find parent only if it was listed more than once.
            if (GameObject.Find("SpawnController").GetComponent<Spawning>().MonsterList1.Contains(parent))
            {
                GameObject.Find("SpawnController").GetComponent<Spawning>().MonsterList1.Remove(parent);
                if (gameObject.tag == "ME")
                { GameObject.Find("SpawnController").GetComponent<Spawning>().MonstreEtrangerRoom1 = false; }
            }
            else if (GameObject.Find("SpawnController").GetComponent<Spawning>().MonsterList2.Contains(parent))
            {
                GameObject.Find("SpawnController").GetComponent<Spawning>().MonsterList2.Remove(parent);
                if (gameObject.tag == "ME")
                { GameObject.Find("SpawnController").GetComponent<Spawning>().MonstreEtrangerRoom2 = false; }
            }
            else if (GameObject.Find("SpawnController").GetComponent<Spawning>().MonsterList3.Contains(parent))
            {
                GameObject.Find("SpawnController").GetComponent<Spawning>().MonsterList3.Remove(parent);
                if (gameObject.tag == "ME")
                { GameObject.Find("SpawnController").GetComponent<Spawning>().MonstreEtrangerRoom3 = false; }
            }
            else if (GameObject.Find("SpawnController").GetComponent<Spawning>().MonsterList4.Contains(parent))
            {
                GameObject.Find("SpawnController").GetComponent<Spawning>().MonsterList4.Remove(parent);
                if (gameObject.tag == "ME")
                { GameObject.Find("SpawnController").GetComponent<Spawning>().MonstreEtrangerRoom4 = false; }
            }
            else if (GameObject.Find("SpawnController").GetComponent<Spawning>().MonsterList5.Contains(parent))
            {
                GameObject.Find("SpawnController").GetComponent<Spawning>().MonsterList5.Remove(parent);
                if (gameObject.tag == "ME")
                { GameObject.Find("SpawnController").GetComponent<Spawning>().MonstreEtrangerRoom5 = false; }
            }
            else if (GameObject.Find("SpawnController").GetComponent<Spawning>().MonsterList6.Contains(parent))
            {
                GameObject.Find("SpawnController").GetComponent<Spawning>().MonsterList6.Remove(parent);
                if (gameObject.tag == "ME")
                { GameObject.Find("SpawnController").GetComponent<Spawning>().MonstreEtrangerRoom6 = false; }
            }

            // With the default TimeToDestroy of 3 at 60 frames per second, the timer crosses the
            // limit after about 180 frames.
            Timer += Time.deltaTime;
            if (Timer >= TimeToDestroy)
            {
                // Cleared so that AfterAnim is scheduled once and MonsterOn drops by one.
                ToDestroy = false;
                save.GetComponent<SpectreIA>().collide = false;
                if(gameObject.tag == "MO")
                {
                    gameObject.animation.CrossFade("monster_all_death");
                    Invoke("AfterAnim", 1.667f); // Invoke to 1.667 secondes for "monster_all_death"
                }
                else if(gameObject.tag == "ME")
                {
                    Invoke("AfterAnim", 0f);
                }
                // Makes the MonsterOasisIA child a child of this object, so the Destroy in
                // AfterAnim removes it too.
                if(gameObject.tag == "MO") gameObject.GetComponent<MonsterOasisIA>().child.transform.parent = gameObject.transform; // Set new parent
            }
        }
        else
        {
            // While the flag stays cleared, the countdown starts again from zero.
            Timer = 0;
        }
    }

    /// <summary>
    /// Called by name through Invoke, so renaming it breaks the scheduled call.
    /// </summary>
    public void AfterAnim()
    {
        GameObject.Find("Bar").GetComponent<BordelBar>().MonsterOn -= 1;
        Destroy(gameObject);
    }

    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "Spectre")
        {
            save = collision.gameObject;
        }
    }
}
