/*
 * Teaches the spectre spell, a path drawn from grid point (0,0) to (2,2) through the pivot (1,1).
 * Steps 1 to 3 highlight each of these parser buttons in turn, each with its own texture, and
 * blink it. Step 4 blocks input and waits for PathMatching to succeed, and steps 5 to 7 are plain
 * text. The field current holds the button being highlighted and is passed from one Launch method
 * to the next.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class FinalRoomSymbolPuzzleEvent : EventTutorial {
    public Text text;
    public float printDelay;
    public GameObject symbolParser;
    public GameObject spectre;
    public Texture guiStart;
    public Texture guiEnd;
    public Texture guiMid;

    private int index;
    private int indexString;
    private bool animString;
    private float timer;
    private bool textureAnim;
    private float textureTimer;

    private bool specialNext;

    List<string> stringToDraw;
    GameObject current;

    void Update()
    {
        if (stringToDraw == null)
            return;

        if (Input.GetKeyDown(KeyCode.Space) || (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began))
        {
            if (!specialNext)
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

        // The pivot table pairs point (1,1) with the value 2 and is rebuilt on every frame.
        var dict = new Dictionary<Vector2, int>();
        dict[new Vector2(1.0f, 1.0f)] = 2;
        // On a match, the spectre is hidden, the parser is turned off and the dialogue moves to
        // step 5. NextEvent clears specialNext again there.
        if (index == 4 && symbolParser.GetComponent<SymbolParserTutorial>().PathMatching(new Vector2(0.0f, 0.0f), new Vector2(2.0f, 2.0f), dict))
        {
            spectre.SetActive(false);
            symbolParser.GetComponent<SymbolParserTutorial>().OnActive(false);
            NextEvent();
        }
        else if (index == 4 && !symbolParser.GetComponent<SymbolParserTutorial>().PathMatching(new Vector2(0.0f, 0.0f), new Vector2(2.0f, 2.0f), dict) && Input.touchCount > 0)
        {
            // The failure message appears only when a touch ends, not on keyboard input. The step
            // stays blocked until a match.
            if (Input.GetTouch(0).phase == TouchPhase.Ended)
            {
                animString = false;
                text.text = "Ce n’est pas ça, recommence. ";
            }
        }

        // play string letter by letter
        if (animString && timer > printDelay)
        {
            text.text += stringToDraw[index][indexString];
            indexString++;
            if (indexString == stringToDraw[index].Length)
            {
                animString = false;
                indexString = 0;
            }
            timer = 0.0f;
        }

        if (textureAnim)
        {
            PlayTextureAnim();
        }

        timer += Time.deltaTime;
        textureTimer += Time.deltaTime;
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
        timer = 0.0f;
        text.text = string.Empty;

        if(index == 0)
        {
            // Step 0 turns the parser on before any button is highlighted.
            symbolParser.GetComponent<SymbolParserTutorial>().OnActive(true);
        }
        else if (index == 1)
        {
            LaunchStartTexture();
        }
        else if (index == 2)
        {
            LaunchMidTexture();
        }
        else if (index == 3)
        {
            LaunchFinalTexture();
        }
        else if (index == 4)
        {
            // Stops blinking and forces the last highlighted button, (2,2), to stay visible while
            // the player draws.
            specialNext = true;
            textureAnim = false;
            current.SetActive(true);
        }
    }

    public override void StartEvent()
    {
        // push all string
        stringToDraw = new List<string>();
        stringToDraw.Insert(0, "Les sorts pour tuer un spectre noir sont un peu plus compliqués, il va falloir que tu réfléchisses avant d’agir.");
        stringToDraw.Insert(1, "Pour réussir ces sorts, tu dois partir d’un point donné,");
        stringToDraw.Insert(2, "passer plusieurs fois sur le ou les points pivots,");
        stringToDraw.Insert(3, "et terminer au point donné.");
        stringToDraw.Insert(4, "Ne te précipite pas, mais ne prend pas trop ton temps non plus !");
        stringToDraw.Insert(5, "C’est bon, on s’en est débarrassé ! Les spectres sont vraiment dangereux, \n si tu perds un certain nombre de monstres de l’Oasis, les Tuteurs Majeurs viendront et on aura des problèmes");
        stringToDraw.Insert(6, "En revanche, s’ils mangent un monstre étranger, \n ça ne comptera pas comme la perte d’un de tes monstres donc ça ira.");
        stringToDraw.Insert(7, "Dans tous les cas, tu as appris tout ce qu’il y avait à savoir ! \n Tu as intérêt à bien t’occuper de ton Oasis maintenant ! Bon courage, Dompteur !");


        finish_ = false;
        specialNext = false;
        index = -1;
        NextEvent();
    }

    public void LaunchStartTexture()
    {
        // The two methods below call SetActive on current before replacing it, so this method must
        // run first; until then current is still null.
        current = symbolParser.GetComponent<SymbolParserTutorial>().getButton(new Vector2(0.0f, 0.0f));
        current.GetComponent<GUITexture>().texture = guiStart;
        textureAnim = true;
    }

    public void LaunchMidTexture()
    {
        // Showing the previous button first keeps it from staying hidden if its blink stopped
        // mid-cycle.
        current.SetActive(true);
        current = symbolParser.GetComponent<SymbolParserTutorial>().getButton(new Vector2(1.0f, 1.0f));
        current.GetComponent<GUITexture>().texture = guiMid;
        textureAnim = true;
    }

    public void LaunchFinalTexture()
    {
        current.SetActive(true);
        current = symbolParser.GetComponent<SymbolParserTutorial>().getButton(new Vector2(2.0f, 2.0f));
        current.GetComponent<GUITexture>().texture = guiEnd;
        textureAnim = true;
    }

    public void PlayTextureAnim()
    {
        // Toggles current when more than half a second has passed. Only one button blinks at a
        // time because current is replaced on each step.
        if (textureTimer > 0.5f)
        {
            current.SetActive(!current.activeSelf);
            textureTimer = 0.0f;
        }
    }

    public override void StopEvent()
    {
    }
}
