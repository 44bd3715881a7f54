/*
 * Waits for the player to trace a path on the symbol grid, checking each frame with PathMatching
 * on symbolParser's SymbolParserTutorial, and finishes once it matches. After 10 seconds without a
 * match, textBox shows failMessage. StopEvent resets the parser.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class WaitForPuzzle : EventTutorial 
{
    public Text textBox;
    public GameObject symbolParser;
    public List<Vector2> key;
    public string failMessage;

    private bool toUpdate = false;
    private float timer;

    void Start()
    {

    }

    private void Update()
    {
        if (!toUpdate)
            return;

        SymbolParserTutorial s = symbolParser.GetComponent<SymbolParserTutorial>();
        if (s != null)
        {
            Dictionary<Vector2, int> temp = new Dictionary<Vector2, int>();
            // key needs at least three entries: key[0] and key[2] go to PathMatching directly and
            // key[1] is added to the dictionary with value 2.
            temp.Add(key[1], 2);
            if (s.PathMatching(key[0], key[2], temp))
            {
                NextEvent();
            }
        }

        timer += Time.deltaTime;
        // After 10 seconds the message is set every frame; timer restarts only in StartEvent.
        if (timer > 10f)
        {
            textBox.text = failMessage;
        }
    }

    public void NextEvent()
    {
        finish_ = true;
    }

    public override void StartEvent()
    {
        textBox.enabled = true;
        finish_ = false;
        toUpdate = true;
        timer = 0;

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

        SymbolParserTutorial s = symbolParser.GetComponent<SymbolParserTutorial>();
        if (s != null)
        {
            s.Reset();
        }

        toUpdate = false;
    }
}
