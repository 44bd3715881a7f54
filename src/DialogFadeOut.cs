/*
 * Fades a UI image from full opacity to transparent over speed seconds as a tutorial step. The
 * step finishes when the fade completes, or earlier on a new touch or Space press, and StopEvent
 * leaves the image enabled at whatever opacity it reached.
 */
using UnityEngine;
using UnityEngine.UI;

public class DialogFadeOut : EventTutorial 
{
    public Image imageToEffect;
    public float speed;

    /// <summary>
    /// Reset in StartEvent, so each start of this step fades from the beginning.
    /// </summary>
    private float animTimer = 0f;

    private bool toUpdate = false;

    private Color start;
    private Color end;

    private void Update()
    {
        if (!toUpdate)
            return;

        if ((Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began) || Input.GetKeyDown(KeyCode.Space))
        {
            NextEvent();
        }

        // Color.Lerp clamps the blend to the range 0 to 1, so once the timer passes 1 the image
        // stays fully transparent.
        imageToEffect.color = Color.Lerp(start, end, animTimer);

        if (animTimer >= 1f)
        {
            NextEvent();
        }

        // Dividing by speed makes the fade last speed seconds; with speed 2 at 60 frames per
        // second each frame adds about 0.0083.
        animTimer += Time.deltaTime / speed;
    }

    public void NextEvent()
    {
        finish_ = true;
    }

    public override void StartEvent()
    {
        imageToEffect.enabled = true;
        finish_ = false;
        toUpdate = true;
        animTimer = 0f;

        start = imageToEffect.color;
        end = imageToEffect.color;
        end.a = 0.0f;
        // Only alpha differs between the two ends, so the image keeps its current RGB while it
        // fades.
        start.a = 1.0f;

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

        toUpdate = false;
        imageToEffect.enabled = true;
    }
}
