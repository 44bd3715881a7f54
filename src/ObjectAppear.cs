/*
 * Activates a GameObject as a tutorial step, optionally placing it on specificTarget, and finishes
 * on a new touch or Space press. With isUI set, the target's world position is converted to screen
 * pixels for UI placement; otherwise the object takes the target's world position directly.
 * StopEvent only forwards to children and leaves the object active.
 */
using UnityEngine;

public class ObjectAppear : EventTutorial 
{
    public GameObject objectToAppear;
    public GameObject specificTarget;
    public bool isUI;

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
        objectToAppear.SetActive(true);
        finish_ = false;
        toUpdate = true;

        // With no target set, the object keeps the position it already has.
        if (specificTarget != null)
        {
            if (isUI)
            {
                // For UI targets, the world position is turned into the screen pixels that UI
                // objects are placed in.
                Vector3 screenPoint = Camera.main.WorldToScreenPoint(specificTarget.transform.position);
                // The z from WorldToScreenPoint is the distance from the camera; it is replaced
                // with 0 so only the pixel x and y are used.
                Vector3 newPos = new Vector3(screenPoint.x, screenPoint.y, 0f);
                objectToAppear.transform.position = newPos;
            }
            else
                objectToAppear.transform.position = specificTarget.transform.position;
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
