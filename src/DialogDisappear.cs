/*
 * Hides a UI image as a tutorial step, then waits for a new touch or Space press to set finish_.
 * StartEvent and StopEvent also forward to each direct child that has an EventTutorial, and
 * StopEvent leaves the image hidden.
 */
using UnityEngine;
using UnityEngine.UI;

public class DialogDisappear : EventTutorial 
{
    public Image imageToDisappear;

    private bool toUpdate = false;

    private void Update()
    {
        if (!toUpdate)
            return;

        // Only a touch in its Began phase counts, so a finger held down from an earlier step does
        // not finish this one.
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
        imageToDisappear.enabled = false;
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
