using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;


public class MonsterAppearEvent : EventTutorial
{

    public Text text;

    public GameObject menaceBar;
    public GameObject monster;
    public GameObject monsterMesh;

    public Image bordelBarBG;
    public Image bordelBarFill;

    public float printDelay;
    int index;
    int indexString;
    bool animString;
    List<String> stringToDraw = null;
    float timer = 0;
    float timerBordelBar = 0;
    bool bordelBarAnim;
    bool monsterAnim;
    int nbSwap;
    bool menaceBarAnim;
    float timerMenaceBarAnim;

    void Update()
    {
        // if there is no string to draw return
        if (stringToDraw == null)
            return;

        // && binds tighter than ||, so this fires on a new first touch or on Space. A press while
        // text is still printing shows the whole line, and a press after it has printed moves on.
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


        if (animString && timer > printDelay)
        {
            // One character is added per tick, and the timer must exceed printDelay first. With
            // printDelay 0.05, a 40-character line needs at least 2 seconds.
            text.text += stringToDraw[index][indexString];
            indexString++;
            if (indexString == stringToDraw[index].Length)
            {
                animString = false;
                indexString = 0;
            }
            timer = 0;
        }

        if (bordelBarAnim)
            PlayBordelBarAnim();

        if (monsterAnim)
            PlayMonsterAnim();

        if (menaceBarAnim)
            PlayMenaceBarAnim();

        timer += Time.deltaTime;
        timerBordelBar += Time.deltaTime;
        timerMenaceBarAnim += Time.deltaTime;
    }

    public void NextEvent()
    {
        // On the last line this only sets finish_, so further presses leave index unchanged.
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

        if (index == 0)
            LaunchMenaceBarAnim();
        else if (index == 1)
            LaunchBordelBarAnim();
        else if (index == 2)
            LaunchMonsterAnim();

    }

    public void LaunchMenaceBarAnim()
    {
        menaceBar.SetActive(true);
        monster.GetComponent<Animator>().enabled = true;

        menaceBarAnim = true;
        timerMenaceBarAnim = 0;
    }

    public void LaunchBordelBarAnim()
    {
        timerBordelBar = 0;
        bordelBarAnim = true;
        nbSwap = 0;
        menaceBarAnim = false;

        menaceBar.SetActive(true);
        // These are toggled rather than set, so with PlayBordelBarAnim's four later swaps there
        // are five flips in all. That odd count leaves the images opposite to their state before
        // launch.
        bordelBarBG.enabled = !bordelBarBG.enabled;
        bordelBarFill.enabled = !bordelBarFill.enabled;
    }

    public void LaunchMonsterAnim()
    {
        timerBordelBar = 0;
        nbSwap = 0;
        bordelBarAnim = false;
        monsterAnim = true;
        bordelBarBG.enabled = true;
        bordelBarFill.enabled = true;
        bordelBarFill.fillAmount = 1;
    }

    public void PlayBordelBarAnim()
    {
        if (timerBordelBar > 0.5f && nbSwap < 4)
        {
            bordelBarBG.enabled = !bordelBarBG.enabled;
            bordelBarFill.enabled = !bordelBarFill.enabled;
            timerBordelBar = 0;
            nbSwap++;
        }

        // Fills 0.2 per second for as long as the flag is set, even after the swaps stop; from
        // empty that is 5 seconds to full.
        bordelBarFill.fillAmount += 0.2f * Time.deltaTime;
    }

    public void PlayMonsterAnim()
    {
        // Twelve flips at half-second spacing take about 6 seconds, and since the count is even
        // the mesh ends in its starting state.
        if (timerBordelBar > 0.5f && nbSwap < 12)
        {
            monsterMesh.SetActive(!monsterMesh.activeSelf);
            timerBordelBar = 0;
            nbSwap++;
        }
    }

    public void PlayMenaceBarAnim()
    {
        if (timerMenaceBarAnim > 0.5f)
        {
            menaceBar.SetActive(!menaceBar.activeSelf);
            timerMenaceBarAnim = 0;
        }
    }

    #region EventTutorial implementation

    public override void StartEvent()
    {
        stringToDraw = new List<string>();
        stringToDraw.Insert(0, "Regarde, ce monstre est en train de s’agiter !");
        stringToDraw.Insert(1, "Si un monstre est énervé, il va générer du désordre, il faut empêcher ça !");
        stringToDraw.Insert(2, "S’il y a trop de désordre, les Tuteurs Majeurs seront alertés et tu seras relevé de tes fonctions ! \n Et moi aussi ! Je vais donc te montrer comment le calmer.");

        finish_ = false;
        index = -1;
        bordelBarAnim = false;
        menaceBarAnim = false;
        NextEvent();
    }
    public override void StopEvent()
    {
        monsterAnim = false;
        bordelBarAnim = false;
        bordelBarBG.enabled = true;
        bordelBarFill.enabled = true;
        monsterMesh.SetActive(true);
    }

    #endregion


}
