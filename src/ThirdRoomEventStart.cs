/*
 * Two-line dialogue step that reveals a monster on its second line and blinks it every half
 * second. Update handles presses and the one-character-per-printDelay typewriter, and calls
 * PlayMonsterAnim while animMonster is set. StopEvent makes the monster visible.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;


public class ThirdRoomEventStart : EventTutorial
{

    public Text text;
    public float printDelay;

    public GameObject monster;

    int index;
    int indexString;
    bool animString;
    List<String> stringToDraw = null;
    float timer = 0;
    bool specialNext;
    bool animMonster;
    float timerMonster;

    void Update()
    {
        // if there is no string to draw return
        if (stringToDraw == null)
            return;

        if (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began || Input.GetKeyDown(KeyCode.Space))
        {
            // if animation is not started we draw the next index anim
            if (!specialNext)
            {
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
        }

        if (animString && timer > printDelay)
        {
            // One character is appended per tick once timer passes printDelay; a press mid-line
            // jumps to the full text.
            text.text += stringToDraw[index][indexString];
            indexString++;
            if (indexString == stringToDraw[index].Length)
            {
                animString = false;
                indexString = 0;
            }
            timer = 0;
        }

        if (animMonster)
            PlayMonsterAnim();

        timer += Time.deltaTime;
        timerMonster += Time.deltaTime;
        
    }

    public void NextEvent()
    {
        if (index == stringToDraw.Count - 1)
        {
            finish_ = true;
            return;
        }

        index++;
        indexString = 0;
        animString = true;
        specialNext = false;
        timer = 0;
        text.text = string.Empty;
        if (index == 1)
        {
            // The monster is activated first, so the blink starts from a visible state.
            monster.SetActive(true);
            animMonster = true;
        }
    }
    #region EventTutorial implementation

    public override void StartEvent()
    {
        stringToDraw = new List<string>();
        stringToDraw.Insert(0, "Oh non, trois monstres énervés en même temps ? \n Vu le désordre qu’ils génèrent j’espère qu’ils ne vont pas attirer un monstre étranger… ");
        stringToDraw.Insert(1, "Quand on parle du loup… Il faut vite que tu le chasses, \n je vais t’expliquer comment faire.");

        finish_ = false;
        specialNext = false;
        animMonster = false;
        index = -1;
        NextEvent();
    }

    #endregion

    public void PlayMonsterAnim()
    {
        if (timerMonster > 0.5f)
        {
            monster.SetActive(!monster.activeSelf);
            timerMonster = 0;
        }
    }


    public override void StopEvent()
    {
        // Blinking may have left the monster hidden, so stopping the step shows it again.
        monster.SetActive(true);
    }

}
