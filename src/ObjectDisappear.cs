/*
 * Deactivates a GameObject as a tutorial step and finishes on the next new touch or Space press.
 * Child EventTutorial steps are started and stopped with it, and StopEvent does not reactivate the
 * object.
 */
using UnityEngine;

public class ObjectDisappear : EventTutorial 
{
    public GameObject objectToDisappear;

    /// <summary>
    /// False until StartEvent, so earlier input cannot finish the step.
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
        objectToDisappear.SetActive(false);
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
