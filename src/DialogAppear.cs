/*
 * Shows a UI image as a tutorial step, then sets finish_ on the first new touch or Space press
 * after the step starts. StartEvent and StopEvent pass the same call to each direct child that has
 * an EventTutorial, so nested steps run alongside this one.
 */
using UnityEngine;
using UnityEngine.UI;

public class DialogAppear : EventTutorial
{
    public Image imageToAppear;

    /// <summary>
    /// Stays false until StartEvent, so input before the step begins is ignored.
    /// </summary>
    private bool toUpdate = false;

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
        imageToAppear.enabled = true;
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
