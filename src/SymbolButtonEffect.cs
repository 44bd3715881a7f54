/*
 * Pulses the transparency of every button in the symbol grid until a new touch or Space press sets
 * finish_. Each frame, Update walks an NbButtonsPerLine by NbButtonsPerLine grid, gets each button
 * through getButton and blends the color of its GUITexture between a recorded color and that color
 * at toAplha. map stores each position's color the first time it is visited, so later frames blend
 * from that value and not from an already faded one. StopEvent reactivates every grid button.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SymbolButtonEffect : EventTutorial 
{
    public GameObject parser;
    public float toAplha = 0.2f;
    public float speed;

    private float animTimer = 0f;

    private bool toUpdate = false;
    private bool visibleButton;
    private Dictionary<Vector2, Color> map;

    private void Update()
    {
        if (!toUpdate)
            return;

        if ((Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began) || Input.GetKeyDown(KeyCode.Space))
        {
            NextEvent();
        }

        Vector2 temp;
        temp = new Vector2();
        SymbolParserTutorial s = parser.GetComponent<SymbolParserTutorial>();
        for (int i = 0; i < s.NbButtonsPerLine; i++)
        {
            for (int j = 0; j < s.NbButtonsPerLine; j++)
            {
                temp.x = i; temp.y = j;
                GameObject button = parser.GetComponent<SymbolParserTutorial>().getButton(temp);
                GUITexture guiText = button.GetComponent<GUITexture>();
                if (!map.ContainsKey(temp))
                {
                    // Recorded once per StartEvent, because map is rebuilt there.
                    map[temp] = guiText.color;
                }
                
                if (guiText != null)
                {

                    Color alpha = map[temp];
                    alpha.a = toAplha;
                    // visibleButton sets the direction: true fades from the recorded color toward
                    // toAplha, false fades back.
                    if (visibleButton)
                    {
                        guiText.color = Color.Lerp(map[temp], alpha, animTimer);
                    }
                    else
                    {
                        guiText.color = Color.Lerp(alpha, map[temp], animTimer);
                    }
                }
            }
        }
        // animTimer gets deltaTime/speed here and another deltaTime below; with speed 1 at 60
        // frames per second each frame adds about 0.033, so one direction takes about half a
        // second.
        animTimer += Time.deltaTime / speed;
        if (animTimer >= 1f)
        {
            visibleButton = !visibleButton;
            animTimer = 0f;
        }

        animTimer += Time.deltaTime;
        
    }

    public void NextEvent()
    {
        finish_ = true;
        animTimer = 0f;
    }

    public override void StartEvent()
    {
        toUpdate = true;
        finish_ = false;
        visibleButton = true;
        map = new Dictionary<Vector2, Color>();
        animTimer = 0;

        for (int i = 0; i < transform.childCount; i++)
        {
            EventTutorial eve = transform.GetChild(i).GetComponent<EventTutorial>();

            if (eve != null)
            {
                eve.StartEvent();
            }
        }
    }

    public override void StopEvent()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            EventTutorial eve = transform.GetChild(i).GetComponent<EventTutorial>();

            if (eve != null)
            {
                eve.StopEvent();
            }
        }

        toUpdate = false;

        Vector2 temp;
        temp = new Vector2();
        SymbolParserTutorial s = parser.GetComponent<SymbolParserTutorial>();
        for (int i = 0; i < s.NbButtonsPerLine; i++)
        {
            for (int j = 0; j < s.NbButtonsPerLine; j++)
            {
                temp.x = i; temp.y = j;
                GameObject button = parser.GetComponent<SymbolParserTutorial>().getButton(temp);
                button.SetActive(true);
            }
        }
    }
}
