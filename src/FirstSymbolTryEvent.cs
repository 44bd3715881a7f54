/*
 * Runs a four-line dialogue around the player's first symbol. Step 0 shows the Mutisme_1 guide,
 * blinks the memo button and sets specialNext, so only a matching drawing can advance. Update
 * polls the symbol parser each frame and calls NextEvent on a Mutisme_1 match. Step 1 then calms
 * the monster and flashes the disorder bar, and steps 2 and 3 are plain text.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class FirstSymbolTryEvent : EventTutorial {
    public Text text;
    public float printDelay;
	public GameObject symbolParser;
	public GameObject memoButton;
    public GameObject menaceBar;
	public Image bordelBarBG;
	public Image bordelBarFill;

    private int index;
    private int indexString;
    private bool animString;
    private float timer;
    private bool memoAnim;
    private float timerMemoAnim;

	private float timerBordelBar;
	private bool bordelBarAnim;
	private int nbSwap;
	private bool specialNext;

    List<string> stringToDraw;
    
    void Update() {
        if (stringToDraw == null)
            return;
        if (Input.GetKeyDown(KeyCode.Space) || (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began)) {
			if(! specialNext) {
	            if (animString == false) {
	                NextEvent();
	            }
	            else {
	                animString = false;
	                text.text = stringToDraw[index];
	            }
			}
        }
		// check si symbol bien matcher - sinon print error dans label
		if(symbolParser.GetComponent<SymbolParserTutorial>().isMatching) {
			// The finished drawing is reset before its name is compared. A wrong symbol stops
			// typing and shows a retry message while the step stays blocked.
			symbolParser.GetComponent<SymbolParserTutorial>().Reset();
			if(symbolParser.GetComponent<SymbolParserTutorial>().MatchingSymbol.CompareTo("Mutisme_1") == 0){
				NextEvent();
			}
			else {
				animString = false;
				text.text = "Ce n’est pas celui que je t’ai demandé de faire ! Réessaye ! ";
			}
		}
        // play string letter by letter
        if (animString && timer > printDelay) {
            text.text += stringToDraw[index][indexString];
            indexString++;
            if (indexString == stringToDraw[index].Length) {
                animString = false;
                indexString = 0;
            }
            timer = 0.0f;
        }
        // anim du bouton memo
        if (memoAnim) {
            PlayMemoAnim();
        }
		// anim barre de bordel
		if(bordelBarAnim) {
			PlayBordelBarAnim();
		}
		
		timer += Time.deltaTime;
		// Three separate timers advance every frame: one for text typing, one for bar flashing and
		// one for memo blinking.
		timerBordelBar += Time.deltaTime;
		timerMemoAnim += Time.deltaTime;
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
		// Every call clears the input block, and step 0's launch sets it again. As a result, steps
		// 1 to 3 respond to Space or touch.
		specialNext = false;
        text.text = string.Empty;
        if (index == 0) {
            LaunchMemoAnim();
        }
		else if (index == 1) {
			LaunchMonsterAndBarAnim();
		}
    }
	
	public override void StartEvent() {
        // push all string
        stringToDraw = new List<string>();
        stringToDraw.Insert(0, "Si tu rates un symbole ou que tu n’as pas le temps de le tracer, il y aura encore plus de désordre. \n Tiens, essaye de tracer ce symbole.");
        stringToDraw.Insert(1, "Très bien ! Le monstre est redevenu calme, et le désordre de la maison a un peu baissé.");
        stringToDraw.Insert(2, "Par contre, il est toujours assez agité et proche de s’énerver de nouveau. Heureusement pour toi, \n si tu pratiques assez ton DOM, tu arriveras à maîtriser des sorts plus forts et donc plus efficaces ! ");
        stringToDraw.Insert(3, "Essaye de faire une deuxième fois le symbole de tout à l’heure, \n ça devrait être suffisant pour que tu saches maîtriser un sort plus fort.");

        finish_ = false;
        index = -1;
        memoAnim = false;
		specialNext = false;
		bordelBarAnim = false;
        NextEvent();
    }
	
	public override void StopEvent()
	{
		// Ensures both bars end visible, whatever state the flashing left them in.
		bordelBarFill.enabled = true;
		bordelBarBG.enabled = true;
	}

    public void LaunchMemoAnim() {
        memoAnim = true;
		symbolParser.GetComponent<SymbolTutorialDrawerTutorial>().LaunchSymbol("Mutisme_1");
        timerMemoAnim = 0.0f;
		specialNext = true;
    }
    
    public void PlayMemoAnim()
    {
        if (timerMemoAnim > 0.5f)
        {
            memoButton.SetActive(!memoButton.activeSelf);
            timerMemoAnim = 0.0f;
        }
    }

    public void LaunchMonsterAndBarAnim() {
        memoAnim = false;
        // The disorder bar drops to three quarters and the menace to a tenth of MenaceMax, e.g. 10
        // out of 100.
        bordelBarFill.fillAmount = 0.75f;
		timerBordelBar = 0.0f;
        bordelBarAnim = true;
        nbSwap = 0;
        // This first toggle plus the five in PlayBordelBarAnim make six, an even count. The bars
        // therefore flash and return to the state they had before.
        bordelBarBG.enabled = ! bordelBarBG.enabled;
		bordelBarFill.enabled = ! bordelBarFill.enabled;

		// The parser and the memo button are turned off once the symbol is accepted.
		symbolParser.GetComponent<SymbolParserTutorial>().OnActive(false);
        memoButton.SetActive(false);
        menaceBar.GetComponent<MenaceBarTutorial>().myMenace = menaceBar.GetComponent<MenaceBarTutorial>().MenaceMax / 10.0f;
	}

	public void PlayBordelBarAnim() {
		// Stops once nbSwap reaches 5, with toggles at least 0.5 seconds apart, so the flashing
		// lasts roughly 2.5 seconds.
		if(timerBordelBar > 0.5f && nbSwap < 5) {
			bordelBarBG.enabled = ! bordelBarBG.enabled;
			bordelBarFill.enabled = ! bordelBarFill.enabled;
			timerBordelBar = 0.0f;
			nbSwap++;
		}
	}
}
