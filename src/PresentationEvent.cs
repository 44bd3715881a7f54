/*
 * Shows three dialogue lines with the same tap-to-advance typewriter as the other tutorial steps,
 * and on the third line pops two clock images into view. NextEvent runs LaunchTimerEvent when
 * index reaches IndexForTimerEvent, which activates both clocks and sets animClockBool. Update
 * then calls animClock each frame until the one-second growth ends in StopAnim. StopEvent also
 * calls StopAnim, so the clocks are left at full scale.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;


public class PresentationEvent : EventTutorial
{

    /// <summary>
    /// Index of the dialogue line that triggers the clock animation; 2 is the last of the three
    /// lines.
    /// </summary>
    const int IndexForTimerEvent = 2;
    public Text text;

    public GameObject clock1;
    public GameObject clock2;

    public float printDelay;
    int index;
    int indexString;
    bool animString;
    List<String> stringToDraw = null;
    float timer = 0;
    float timerClock = 0;
    bool animClockBool;
    void Update()
    {
        // if there is no string to draw return
        if (stringToDraw == null)
            return;

        if (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began || Input.GetKeyDown(KeyCode.Space))
        {
            // if animation is not started we draw the next index anim
            if (!animString)
            {
                NextEvent();
            }
            else
            {
                // i f animstring is true, make it faster
                animString = false;
                text.text = stringToDraw[index];
            }
        }

        // If we are in the anim that lauches the timer symbol
        if (animClockBool)
        {
            animClock();
        }

        // Characters are appended one per tick once timer passes printDelay. A press mid-line
        // shows the line whole and ends the tick loop.
        if (animString && timer > printDelay)
        {
            text.text += stringToDraw[index][indexString];
            indexString++;
            if (indexString == stringToDraw[index].Length)
            {
                animString = false;
                indexString = 0;
            }
            timer = 0;
        }

        timer += Time.deltaTime;
        timerClock += Time.deltaTime;
    }

    public void NextEvent()
    {
        // Past the last line only finish_ is set; index stays at 2, so the clock launch is not
        // repeated.
        if (index == stringToDraw.Count - 1)
        {
            finish_ = true;
            return;
        }

        index++;
        indexString = 0;
        animString = true;
        timer = 0;
        text.text = string.Empty;
        switch (index)
        {
            case IndexForTimerEvent:
                LaunchTimerEvent();
                break;
        }
    }

    public void animClock()
    {

        // timerClock / 1 is the growth fraction over one second. At 0.5 s, clock1 is at 0.55 and
        // clock2 at (0.55, 0.45, 0.55). Lerp clamps the fraction, and once it reaches 1 StopAnim
        // snaps both clocks to their end scales and clears the flag.
        clock1.GetComponent<RectTransform>().localScale = Vector3.Lerp(new Vector3(0.1f, 0.1f, 0.1f), new Vector3(1, 1, 1), timerClock / 1);
        clock2.GetComponent<RectTransform>().localScale = Vector3.Lerp(new Vector3(0.1f, 0.1f, 0.1f), new Vector3(1, 0.8f, 1), timerClock / 1);
        if (timerClock >= 1) StopAnim();
    }
    public void StopAnim()
    {
        clock1.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
        clock2.GetComponent<RectTransform>().localScale = new Vector3(1, 0.8f, 1);
        animClockBool = false;
    }

    public void LaunchTimerEvent()
    {
        clock1.SetActive(true);
        clock2.SetActive(true);
        animClockBool = true;
        timerClock = 0;
        // Sets the clocks' first, small scale now; Update drives the growth through animClockBool.
        animClock();
    }

    #region EventTutorial implementation
    public override void StartEvent()
    {
        stringToDraw = new List<string>();
        stringToDraw.Insert(0, "Ah ! Enfin debout, Dompteur ? Les monstres de l’oasis d’exclusion qui sont sous ta responsabilité \n ne t’ont pas attendu pour mettre la pagaille, la maison est sens dessus dessous !");
        stringToDraw.Insert(1, "Il faut que tu les calmes, sinon ils vont attirer des monstres étrangers et des spectres noirs. \n Si ça arrive, tu dois chasser les monstres étrangers et tuer les spectres avant que ces derniers ne dévorent les monstres.");
        stringToDraw.Insert(2, "J’ai appelé d’autres Dompteurs pour t’aider, mais ils n’arriveront que ce soir. \n Tu dois donc tenir la journée jusqu’à ce qu’ils arrivent");

        finish_ = false;
        index = -1;
        NextEvent();
    }
    public override void StopEvent()
    {
        // Runs even if the clocks were never launched, setting their scales without changing
        // whether they are active.
        StopAnim();
    }

    #endregion


}
