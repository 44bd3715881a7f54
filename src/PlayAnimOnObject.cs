/*
 * Plays a clip on an Animation component as a tutorial step, and while loop is set, Update replays
 * it until StopEvent clears toUpdate. Child EventTutorial steps are started before playback
 * begins.
 */
using UnityEngine;

public class PlayAnimOnObject : EventTutorial
{
    public Animation anim;
    public string animName;
    public bool loop;

    private bool toUpdate = false;

    private void Update()
    {
        if (!toUpdate)
            return;
        // With loop set, the clip named animName (the default clip when it is empty) is replayed
        // whenever it stops, until StopEvent.
        if (loop && !anim.isPlaying)
        {
            if (string.IsNullOrEmpty(animName)) anim.Play(); else anim.Play(animName);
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

        for (int i = 0; i < transform.childCount; i++)
        {
            EventTutorial eve = transform.GetChild(i).GetComponent<EventTutorial>();

            if (eve != null)
            {
                eve.StartEvent();
            }
        }

        if (string.IsNullOrEmpty(animName)) anim.Play(); else anim.Play(animName);
        // Finished straight after playback starts, so the sequence does not wait for the clip to
        // end.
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

        toUpdate = false;
    }
}
