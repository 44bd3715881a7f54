using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;


public class SecondRoomParserEvent : EventTutorial
{

    public Text text;
    public float printDelay;

    public GameObject monster;
    public GameObject symbolParser;
    public GameObject map;
    public GameObject monsterBar;

    public GameObject pointer2;
    public GameObject pointer3;

    public GameObject slot2;
    public GameObject slot3;

    public GameObject cameraSlider;

    public Image bordelBarFill;

    public GameObject memoButton;
    public GameObject memoButton2;
    public GameObject memoButton3;


    int index;
    int indexString;
    bool animString;
    List<String> stringToDraw = null;
    float timer = 0;
    bool specialNext;



    bool mapAnim;
    float timerMap;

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
                    // if animstring is true, make it faster
                    animString = false;
                    text.text = stringToDraw[index];
                }
            }
        }

        if (symbolParser.GetComponent<SymbolParserTutorial>().isMatching)
        {
            symbolParser.GetComponent<SymbolParserTutorial>().Reset();
            if (symbolParser.GetComponent<SymbolParserTutorial>().MatchingSymbol.CompareTo("Gavage_1") == 0)
            {
                symbolParser.GetComponent<SymbolParserTutorial>().OnActive(false);
                memoButton.SetActive(false);
                memoButton2.SetActive(false);
                memoButton3.SetActive(false);

                monsterBar.GetComponent<MenaceBarTutorial>().myMenace = 0;

                //menace bar cracké a la main
                monsterBar.GetComponent<MenaceBarTutorial>().disable = true;
                monsterBar.GetComponent<MenaceBarTutorial>().updateMaterial();

                monster.GetComponent<Animator>().StopPlayback();
                monster.GetComponent<Animator>().enabled = false;

                // Setting the bar to a quarter also halts the growth below, because NextEvent
                // moves index from 0 to 1.
                bordelBarFill.fillAmount = 0.25F;

                slot2.GetComponent<Image>().color = Color.white;
                slot3.GetComponent<Image>().color = Color.red;

                NextEvent();
            }
            else
            {
                text.text = "Tu vois bien que ce n’est pas très efficace ! Utilise un sort de gavage pour le calmer. ";
            }
        }

        // This is checked on every frame with no other guard, so each frame the slider reports
        // position 2 calls NextEvent. Once the last line is reached, that call only sets finish_.
        if(cameraSlider.GetComponent<CameraSlider>().currentIndex == 2)
        {
            pointer2.SetActive(false);
            pointer3.SetActive(true);
            map.SetActive(true);

            NextEvent();
        }

        // Before the first match the disorder bar fills at 0.15 per second, about 6.7 seconds from
        // empty to full.
        if (index < 1)
        {
            bordelBarFill.fillAmount += 0.15f * Time.deltaTime;
        }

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

        if (mapAnim)
            PlayAnimMap();

        timer += Time.deltaTime;
        timerMap += Time.deltaTime;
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

        if (index == 0)
        {
            memoButton.SetActive(true);
            memoButton2.SetActive(true);
            memoButton3.SetActive(true);
            symbolParser.GetComponent<SymbolParserTutorial>().OnActive(true);
            specialNext = true;
        }
        else if (index == 1)
        {
            LaunchMapAnim();
        }
        else if (index == 2)
        {
            mapAnim = false;
            map.SetActive(true);
            specialNext = true;
        }
    }

    #region EventTutorial implementation

    public override void StartEvent()
    {
        stringToDraw = new List<string>();
        stringToDraw.Insert(0, " ");
        stringToDraw.Insert(1, "Parfait. Maintenant cette pièce est sécurisée, enfin pour le moment…");
        stringToDraw.Insert(2, "On n’aura vraiment aucun répit, \n voilà que d’autres monstres se sont énervés, allons-y !");

        finish_ = false;
        specialNext = false;
        mapAnim = false;
        index = -1;
        NextEvent();
    }
    public override void StopEvent()
    {
    }

    #endregion

    public void PlayAnimMap()
    {
        if (timerMap > 0.5f)
        {
            map.SetActive(!map.activeSelf);
            timerMap = 0;
        }
    }

    public void LaunchMapAnim()
    {
        mapAnim = true;
        timerMap = 0;
    }

    public void PrintGavage()
    {
        // Asks the drawer component on the parser object to play Gavage_1, the symbol this step
        // waits for.
        symbolParser.GetComponent<SymbolTutorialDrawerTutorial>().LaunchSymbol("Gavage_1");
    }
}
