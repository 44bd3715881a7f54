/*
 * Calls OnActive(true) on the SymbolParserTutorial of symbolParser, starts any child steps, then
 * finishes at once so the sequence moves on without waiting for input.
 */
using UnityEngine;

public class SymbolAppear : EventTutorial 
{
    public GameObject symbolParser;

    private void Update()
    {

    }

    public void NextEvent()
    {
        finish_ = true;
    }

    public override void StartEvent()
    {
        finish_ = false;

        SymbolParserTutorial s = symbolParser.GetComponent<SymbolParserTutorial>();
        // If symbolParser has no SymbolParserTutorial, the step still starts its children and
        // finishes.
        if (s != null)
        {
            s.OnActive(true);
        }
        
        for (int i = 0; i < transform.childCount; i++)
        {
            EventTutorial eve = transform.GetChild(i).GetComponent<EventTutorial>();

            if (eve != null)
            {
                eve.StartEvent();
            }
        }
        NextEvent();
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
    }
}
