/*
 * Calls OnActive(false) on the SymbolParserTutorial of symbolParser when the step starts, starts
 * child steps, and waits for a new touch or Space press to set finish_. StopEvent only forwards to
 * children and does not call OnActive(true) again.
 */
using UnityEngine;

public class SymbolDisappear : EventTutorial 
{
    public GameObject symbolParser;

    /// <summary>
    /// False until StartEvent, so earlier input is ignored.
    /// </summary>
    private bool toUpdate = false;

    void Start()
    {

    }

    private void Update()
    {
        if (!toUpdate)
            return;

        if ((Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began) || Input.GetKeyDown(KeyCode.Space))
        {
            NextEvent();
        }
    }

    public void NextEvent()
    {
        finish_ = true;
    }
    
    public override void StartEvent()
    {
        finish_ = false;
        toUpdate = true;
        SymbolParserTutorial s = symbolParser.GetComponent<SymbolParserTutorial>();
        if (s != null)
        {
            s.OnActive(false);
        }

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
    }
}
