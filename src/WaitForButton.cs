/*
 * Finishes the tutorial step when the public OnButton is called after StartEvent, starting and
 * stopping child steps with it.
 */
using UnityEngine;

public class WaitForButton : EventTutorial 
{
    private bool toUpdate = false;

    private void Update()
    {

    }

    public void OnButton()
    {
        // Calls made before StartEvent are ignored.
        if (!toUpdate)
            return;

        NextEvent();
    }

    public void NextEvent()
    {
        finish_ = true;
    }

    public override void StartEvent()
    {
        finish_ = false;
        toUpdate = true;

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
