using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;


public class ThirdScriptSymbols : EventTutorial
{

    public Text text;
    public float printDelay;

    public GameObject symbolParser;
    public GameObject button1;
    public GameObject button2;
    public GameObject button3;

    public GameObject monsterEtranger;

    int index;
    int indexString;
    bool animString;
    List<String> stringToDraw = null;
    float timer = 0;
    bool specialNext;

    /// <summary>
    /// Correspond a la derniere etape passer dans le script du tuto
    /// </summary>
    int goodSymbol;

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

        // check si on a matché et si le bon symbole est match, sinon erreur
        if (symbolParser.GetComponent<SymbolParserTutorial>().isMatching)
        {
            // Each correct match bumps goodSymbol and resets the parser so the next symbol can be
            // read.
            if (goodSymbol == 0 && symbolParser.GetComponent<SymbolParserTutorial>().MatchingSymbol.CompareTo("Mutisme_1") == 0)
            {
                goodSymbol++;
                symbolParser.GetComponent<SymbolParserTutorial>().Reset();
            }
            else if (goodSymbol == 1 && symbolParser.GetComponent<SymbolParserTutorial>().MatchingSymbol.CompareTo("Mutisme_2") == 0)
            {
                goodSymbol++;
                symbolParser.GetComponent<SymbolParserTutorial>().Reset();
            }
            else if (goodSymbol == 2 && symbolParser.GetComponent<SymbolParserTutorial>().MatchingSymbol.CompareTo("Mutisme_3") == 0)
            {
                // On the third match the parser is turned off instead of reset before NextEvent
                // moves on.
                symbolParser.GetComponent<SymbolParserTutorial>().OnActive(false);
                button1.SetActive(false);
                button2.SetActive(false);
                button3.SetActive(false);
                NextEvent();
            }
            else if (symbolParser.GetComponent<SymbolParserTutorial>().MatchingSymbol.CompareTo("Mutisme_1") != 0 && symbolParser.GetComponent<SymbolParserTutorial>().MatchingSymbol.CompareTo("Mutisme_2") != 0 && symbolParser.GetComponent<SymbolParserTutorial>().MatchingSymbol.CompareTo("Mutisme_3") != 0)
            {
                text.text = "C’est n’est pas la bonne combinaison, regarde attentivement.";

                symbolParser.GetComponent<SymbolParserTutorial>().Reset();
            }


        }

        if (animString && timer > printDelay)
        {
            // Typing runs one character per printDelay tick; with printDelay 0.05, a 60-character
            // line takes at least 3 seconds.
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
            button1.SetActive(true);
            button2.SetActive(true);
            button3.SetActive(true);
            symbolParser.GetComponent<SymbolParserTutorial>().OnActive(true);
            specialNext = true;
        }
    }

    #region EventTutorial implementation

    public override void StartEvent()
    {
        stringToDraw = new List<string>();
        stringToDraw.Insert(0, "Les monstres étrangers sont un peu plus résistants que ceux de l’Oasis. \n Tu peux les battre en reproduisant dans l’ordre \n une combinaison de trois différents sorts.");
        stringToDraw.Insert(1, "Vas-y, fais lance ces sorts ! ");
        stringToDraw.Insert(2, "C’est bon, le monstre étranger repars, et le désordre est moins important.");

        finish_ = false;
        specialNext = false;
        // goodSymbol starts at 0 each time the step starts, so a restart asks for Mutisme_1 again.
        goodSymbol = 0;

        index = -1;
        NextEvent();
    }
    public override void StopEvent()
    {
        monsterEtranger.SetActive(false);
    }

    #endregion

    public void LaunchTuto3()
    {
        // Asks the drawer on the parser object to play Mutisme_3, the last symbol of the
        // combination.
        symbolParser.GetComponent<SymbolTutorialDrawerTutorial>().LaunchSymbol("Mutisme_3");
    }

}
