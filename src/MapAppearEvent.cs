/*
 * Opens the kitchen scene with a single line of text. Step 0 of NextEvent shows the map and wakes
 * the monster at full menace. It also shows pointer1 and a red slot2, and sets specialNext so
 * Space or touch cannot end the step. The event advances only when the camera slider reaches index
 * 1. That swaps the pointers and, because step 0 is the last line, NextEvent sets finish_.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class MapAppearEvent : EventTutorial {
    public Text text;
    public float printDelay;
    public GameObject map;
    public GameObject cameraSlider;
    public GameObject monsterBar;
    public GameObject monster;
    public GameObject pointer1;
    public GameObject pointer2;
	public GameObject slot2;

    private int index;
    private bool animString;
    private int indexString;
    private float timer;

	private bool specialNext;
    private bool animMap;
    private float timerMap;
    private int nbSwap;

    List<string> stringToDraw;
    
    void Update() {
        if (stringToDraw == null)
            return;
        if (Input.GetKeyDown(KeyCode.Space) || (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began)) {
            if (! specialNext)
            {
                if (animString == false)
                {
                    NextEvent();
                }
                else
                {
                    animString = false;
                    text.text = stringToDraw[index];
                }
            }
        }

        // This check runs every frame while the slider stays on index 1, so NextEvent is called
        // repeatedly. Each call just sets finish_ again.
        if (cameraSlider.GetComponent<CameraSlider>().currentIndex == 1)
        {
            pointer1.SetActive(false);
            pointer2.SetActive(true);
            map.SetActive(true);
            NextEvent();
        }

        if (animString && timer > printDelay) {
            text.text += stringToDraw[index][indexString];
            indexString++;
            if (indexString == stringToDraw[index].Length) {
                animString = false;
                indexString = 0;
            }
            timer = 0.0f;
        }
		
		timer += Time.deltaTime;
        timerMap += Time.deltaTime;
    }

    public void NextEvent() {
        if (index == stringToDraw.Count - 1) {
            finish_ = true;
            return;
        }
        index++;
        indexString = 0;
        animString = true;
        timer = 0.0f;
        text.text = string.Empty;

        if (index == 0)
        {
            LaunchMapAnim();
        }
    }
	
	public override void StartEvent() {
        stringToDraw = new List<string>();
        // fill string list of step
        stringToDraw.Insert(0, "Oh non ! Un autre monstre vient de s’agiter ! \n Vite, allons dans la cuisine pour régler ça ! ");

        finish_ = false;
		specialNext = false;
        animMap = false;
        index = -1;
        NextEvent();
    }

    public void LaunchMapAnim()
    {
        timerMap = 0.0f;
        animMap = true;
        map.SetActive(true);
		// Blocks player input, so the camera slide is the only way forward.
		specialNext = true;

        monster.GetComponent<Animator>().enabled = true;
        // Setting the menace to MenaceMax starts this monster's bar full.
        monsterBar.GetComponent<MenaceBarTutorial>().myMenace = monsterBar.GetComponent<MenaceBarTutorial>().MenaceMax;
        pointer1.SetActive(true);
		slot2.SetActive(true);
		slot2.GetComponent<Image>().color = Color.red;
    }

    public void PlayMapAnim()
    {
        // Hides and shows the map every half second, for at most five toggles.
        if (timerMap > 0.5f && nbSwap < 5)
        {
            map.SetActive(! map.activeSelf);
            timerMap = 0.0f;
            nbSwap++;
        }
    }

	public override void StopEvent()
	{
        // Leaves the map shown when the event ends, whatever its last toggled state.
        map.SetActive(true);
	}
}
