/*
 * Runs a four-step dialogue in which the player must draw two spells on the symbol parser. On
 * steps 0 and 2, NextEvent starts a memo-button blink, turns the parser on and sets specialNext,
 * so Space or touch cannot skip the step. Update polls the parser each frame. A Mutisme_1 match on
 * step 0 or a Mutisme_2 match on step 2 updates the bars and the monster, then calls NextEvent
 * itself. Text is typed at most one character per frame, gated by timer and printDelay.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;


public class FarmMutismeEvent : EventTutorial {
    public Text text;
    public float printDelay;
    public GameObject symbolParser;
    public GameObject memoButton;
    public GameObject memoButton2;
    public Image bordelBarFill;
    public GameObject menaceBar;
    public GameObject monster;

    private bool memoAnim;
    private bool memoAnim2;
    private float timerMemoAnim;
    private int index;
    private int indexString;
    private bool animString;
    private float timer;
	private bool specialNext;

    void Start()
    {
        // Keeps the second memo button hidden until step 2 shows it.
        memoButton2.SetActive(false);
    }

    List<string> stringToDraw;
	
	void Update() {
		if(stringToDraw == null)
			return ;
			
		if(Input.GetKeyDown(KeyCode.Space) || (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began)) {
			if(! specialNext) {
				if(animString == false) {
					NextEvent();
				}
				else {
					animString = false;
					text.text = stringToDraw[index];
				}
			}
		}
        // check si symbol bien matcher - sinon print error dans label
        if (symbolParser.GetComponent<SymbolParserTutorial>().isMatching) {
			
            // Step 0 only accepts Mutisme_1. Any other symbol replaces the text with a hint, and
            // the step stays blocked because specialNext is still set.
            if (index == 0)
            {
                symbolParser.GetComponent<SymbolParserTutorial>().Reset();
                if (symbolParser.GetComponent<SymbolParserTutorial>().MatchingSymbol.CompareTo("Mutisme_1") == 0)
                {
                    memoButton2.SetActive(true);
                    NextEvent();
                    symbolParser.GetComponent<SymbolParserTutorial>().OnActive(false);
                    memoAnim = false;
                    memoButton.SetActive(false);
                    memoButton2.SetActive(false);
                    // Accepting the first spell leaves the disorder bar at half and sets the
                    // menace to a tenth of its maximum, e.g. 10 when MenaceMax is 100.
                    bordelBarFill.fillAmount = 0.5f;
                    menaceBar.GetComponent<MenaceBarTutorial>().myMenace = menaceBar.GetComponent<MenaceBarTutorial>().MenaceMax / 10.0f;
                }
                else
                {
                    text.text = "Fais une deuxième fois le symbole carré.";
                }
            } 
            else if (index == 2)
            {
                // Success on step 2 zeroes the menace, refreshes its material and disables the
                // menace bar. It also stops and disables the monster's Animator and drops the
                // disorder bar to a quarter.
                if (symbolParser.GetComponent<SymbolParserTutorial>().MatchingSymbol.CompareTo("Mutisme_2") == 0)
                {
                    symbolParser.GetComponent<SymbolParserTutorial>().OnActive(false);
                    memoAnim2 = false;
                    memoButton.SetActive(false);
                    memoButton2.SetActive(false);
                    menaceBar.GetComponent<MenaceBarTutorial>().myMenace = 0.0f;
                    menaceBar.GetComponent<MenaceBarTutorial>().updateMaterial();
                    menaceBar.GetComponent<MenaceBarTutorial>().enabled = false;
                    bordelBarFill.fillAmount = 0.25f;
                    monster.GetComponent<Animator>().StopPlayback();
                    monster.GetComponent<Animator>().enabled = false;
                    NextEvent();
                }
                else if (symbolParser.GetComponent<SymbolParserTutorial>().MatchingSymbol.CompareTo("Mutisme_1") != 0)
                {
					// A symbol other than the two spell names is reset and answered with a hint,
					// which leaves the step open.
					symbolParser.GetComponent<SymbolParserTutorial>().Reset();
                    text.text = "C’est n’est pas ça ! Utilise le deuxième sort que tu maîtrises.";
                }
            }
			
		
		}
        // play string letter by letter
        if (animString && timer > printDelay) {
			text.text += stringToDraw[index][indexString];
            indexString++;
            if (indexString >= stringToDraw[index].Length) {
                animString = false;
                indexString = 0;
            }
            timer = 0.0f;
        }
        // anim des boutons memo
        if (memoAnim) {
			        PlayMemoAnim();
        }

        if (memoAnim2) {
            PlayMemoAnim2();
        }
		
		timer += Time.deltaTime;
		// timerMemoAnim is shared by both blink routines, so each Launch method restarts it at 0.
		timerMemoAnim += Time.deltaTime;
	}
	
	public void NextEvent() {
		if(index == stringToDraw.Count - 1) {
			finish_ = true;
			return ;
		}
		index++;
		indexString = 0;
		animString = true;
		// Clearing specialNext here reopens input. The launch calls below set it again for the two
		// drawing steps.
		specialNext = false;
		timer = 0.0f;
		text.text = string.Empty;

        if (index == 0)
        {
            LaunchMemoAnim();
        }
        else if (index == 2)
        {
            LaunchMemoAnim2();
        }
	}
	
	public override void StartEvent() {
		// push all string
		stringToDraw = new List<string>();
		// Step 0 holds a single space, so typing ends after one character and the step waits only
		// on the Mutisme_1 match.
		stringToDraw.Insert(0, " ");
        stringToDraw.Insert(1,"C’est bon, tu maîtrises le deuxième sort de ce DOM ! \n Avec un peu d’entraînement, tu maîtriseras aussi le troisième sort.");
        stringToDraw.Insert(2, "Calme ce monstre en utilisant ton deuxième sort cette fois-ci.");
        stringToDraw.Insert(3, "Parfait ! Maintenant le monstre est parfaitement calme, il devrait le rester pendant un moment. \n D’ailleurs n’oublie pas que chaque monstre s’agite à une vitesse différente.");
			
		finish_ = false;
		specialNext = false;
        memoAnim = false;
        memoAnim2 = false;
		// Starting from -1 makes the NextEvent call below land on step 0, which launches the first
		// memo animation.
		index = -1;
		NextEvent();
	}
	
	public override void StopEvent()
	{
	}

    public void LaunchMemoAnim()
    {
        memoAnim = true;
		symbolParser.GetComponent<SymbolParserTutorial>().OnActive(true);
        symbolParser.GetComponent<SymbolTutorialDrawerTutorial>().LaunchSymbol("Mutisme_1");
		memoButton.SetActive(true);
        timerMemoAnim = 0.0f;
		specialNext = true;
    }

    public void LaunchMemoAnim2()
    {
        memoAnim2 = true;
		symbolParser.GetComponent<SymbolParserTutorial>().OnActive(true);
        symbolParser.GetComponent<SymbolTutorialDrawerTutorial>().LaunchSymbol("Mutisme_2");
        memoButton.SetActive(true);
        // Both memo buttons are shown, but PlayMemoAnim2 blinks only memoButton2 during this step.
        memoButton2.SetActive(true);
        timerMemoAnim = 0.0f;
		specialNext = true;
    }

    public void PlayMemoAnim()
    {
        // Toggles visibility each time more than 0.5 seconds have passed, so a full on-off cycle
        // takes about one second.
        if (timerMemoAnim > 0.5f)
        {
            memoButton.SetActive(!memoButton.activeSelf);
            timerMemoAnim = 0.0f;
        }
    }

    public void PlayMemoAnim2()
    {
        if (timerMemoAnim > 0.5f)
        {
            memoButton2.SetActive(!memoButton2.activeSelf);
            timerMemoAnim = 0.0f;
        }
    }

    public void LaunchTuto2()
    {
        // Replays the Mutisme_2 guide on the drawer without touching index, specialNext or the
        // blink state.
        symbolParser.GetComponent<SymbolTutorialDrawerTutorial>().LaunchSymbol("Mutisme_2");
    }
}
