/*
 * Plays a named sound through AudioManager when the tutorial step starts, then waits for a new
 * touch or Space press to set finish_. Children are started after the sound is requested and are
 * stopped with this step.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlaySound : EventTutorial 
{
    public string soundName;

    /// <summary>
    /// False until StartEvent, so input before the step begins is ignored.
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
        finish_ = false;
        toUpdate = true;

        AudioManager.PlaySound(soundName);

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
