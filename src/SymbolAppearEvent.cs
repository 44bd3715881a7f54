/*
 * Introduces the symbol grid over four dialogue lines, each unlocking part of the interface.
 * NextEvent maps index 0 to showing the parser with its component disabled, and 1 to collecting
 * the nine grid buttons and blinking them. Index 2 restores the buttons, enables the parser and
 * blinks the memo button, and 3 shows a steady memo button and blinking clock symbols. Update
 * handles presses and the typewriter and runs whichever blink flag is set, each on its own
 * half-second timer. StopEvent leaves every piece visible.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;


public class SymbolAppearEvent : EventTutorial
{
    public Text text;
    public GameObject symbolParser;
    public GameObject memoButton;
    public GameObject clockSym;
    public GameObject clockSymTick;

    public float printDelay;

    int index;
    int indexString;
    bool animString;
    List<String> stringToDraw = null;
    float timer = 0;
    bool buttonAnim;
    float timerButtonAnim;
    bool memoAnim;
    float timerMemoAnim;

    bool timerAnim;
    float timerTimerAnim;

    List<GameObject> buttons;

    /// <summary>
    /// At scene start the parser and the memo button are hidden until the tutorial reaches them.
    /// </summary>
    void Start()
    {
        symbolParser.GetComponent<SymbolParserTutorial>().OnActive(false);
        memoButton.SetActive(false);
    }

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

        if (animString && timer > printDelay)
        {
            if (indexString < stringToDraw[index].Length)
                text.text += stringToDraw[index][indexString];
            indexString++;
            if (indexString >= stringToDraw[index].Length)
            {
                animString = false;
                indexString = 0;
            }
            timer = 0;
        }
        if (buttonAnim)
            PlayButtonAnim();

        if (memoAnim)
            PlayMemoAnim();

        if (timerAnim)
            PlayTimerAnim();

        timer += Time.deltaTime;

        timerButtonAnim += Time.deltaTime;
        timerMemoAnim += Time.deltaTime;
        timerTimerAnim += Time.deltaTime;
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
        timer = 0;
        text.text = string.Empty;

        if (index == 0) // Show symbol parser 
        {
            symbolParser.GetComponent<SymbolParserTutorial>().OnActive(true);
            symbolParser.GetComponent<SymbolParserTutorial>().enabled = false; // enable false pour éviter le tuto drawer
        }
        else if (index == 1)// Make buttons Blink
        {
            LaunchButtonAnim();
        }
        else if (index == 2) // Make BUttons appear and disappear, show memolist button
        {
            LaunchMemoAnim();
        }
        else if (index == 3) // Make button and show logo timer
        {
            LaunchTimerAnim();
        }

    }

    #region EventTutorial implementation

    public override void StartEvent()
    {
        buttons = new List<GameObject>();
        stringToDraw = new List<string>();
        stringToDraw.Insert(0, string.Empty);
        stringToDraw.Insert(1, "Tu dois utiliser le DOM, le pouvoir du Dompteur, pour calmer ce monstre. \n Le DOM s’active via des symboles que tu dois tracer.");
        stringToDraw.Insert(2, "Mais tu ne peux pas faire n’importe quels symboles ! Voilà un rappel desquels tu peux utiliser, \n si tu ne sais pas comment lancer le sort, demande-moi et je te montrerai comment faire.");
        stringToDraw.Insert(3, "Tu n’as pas beaucoup de temps pour réaliser le symbole, alors tu ferais bien de te dépêcher.");

        finish_ = false;
        index = -1;
        buttonAnim = false;
        NextEvent();
    }
    public override void StopEvent()
    {
        buttonAnim = false;
        memoAnim = false;
        timerAnim = false;
        memoButton.SetActive(true);
        clockSym.SetActive(true);
        clockSymTick.SetActive(true);

        foreach (GameObject g in buttons)
        {
            g.GetComponent<GUITexture>().enabled = true;
        }
    }

    #endregion

    public void LaunchButtonAnim()
    {
        // Collects the 3 by 3 grid, coordinates (0,0) to (2,2), nine buttons in all, so they can
        // be blinked and later restored.
        for (int i = 0; i < 3; i++)
        {
            for (int j = 0; j < 3; j++)
            {
                buttons.Add(symbolParser.GetComponent<SymbolParserTutorial>().getButton(new Vector2(i, j)));
            }
        }
        buttonAnim = true;
        timerButtonAnim = 0;
    }

    public void PlayButtonAnim()
    {
        if (timerButtonAnim > 0.5f)
        {
            foreach (GameObject g in buttons)
            {
                // All the buttons' GUITextures flip together, so the grid blinks as one with a
                // one-second on/off cycle.
                g.GetComponent<GUITexture>().enabled = !g.GetComponent<GUITexture>().enabled;
            }

            timerButtonAnim = 0;
        }
    }

    public void LaunchMemoAnim()
    {
        buttonAnim = false;
        // Every button is forced back on, since blinking may have stopped with them hidden.
        foreach (GameObject g in buttons)
        {
            g.GetComponent<GUITexture>().enabled = true;
        }
        memoAnim = true;
        symbolParser.GetComponent<SymbolParserTutorial>().enabled = true; // on peut enfin enable le DOM, donc le TutoDrawer
        memoButton.SetActive(true);
        timerMemoAnim = 0;
    }

    public void PlayMemoAnim()
    {
        // If we passed the half second, change visibility
        if (timerMemoAnim > 0.5f)
        {
            // memoAnim is cleared in LaunchTimerAnim, which also forces the button visible.
            memoButton.SetActive(!memoButton.activeSelf);
            timerMemoAnim = 0;
        }
    }

    public void LaunchTimerAnim()
    {
        memoAnim = false;
        memoButton.SetActive(true);
        clockSym.SetActive(true);
        clockSymTick.SetActive(true);
        timerAnim = true;
    }

    public void PlayTimerAnim()
    {
        if (timerTimerAnim > 0.5f)
        {
            clockSym.SetActive(!clockSym.activeSelf);
            clockSymTick.SetActive(!clockSymTick.activeSelf);
            timerTimerAnim = 0;
        }
    }

    public void LaunchTutoDrawer()
    {
        // Asks the drawer on the parser object to play Mutisme_1.
        symbolParser.GetComponent<SymbolTutorialDrawerTutorial>().LaunchSymbol("Mutisme_1");
    }


}
