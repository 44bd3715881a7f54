/*
 * Makes a UI image pulse between its current color and the same color at toAlpha opacity until a
 * new touch or Space press sets finish_. StartEvent records the colors and starts the loop, Update
 * blends between them and swaps the two ends each time the blend reaches 1, and StopEvent puts
 * back the recorded color.
 */
using UnityEngine;
using UnityEngine.UI;

public class DialogEffect : EventTutorial 
{
    public Image imageToEffect;
    public float toAlpha = 0.2f;
    public float speed;

    private float animTimer = 0f;

    private bool toUpdate = false;

    /// <summary>
    /// The color the image had at StartEvent, restored by StopEvent.
    /// </summary>
    private Color origin;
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

        imageToEffect.color = Color.Lerp(start, end, animTimer);

        // When the blend reaches 1 the ends swap and the timer resets, so the fade runs back the
        // other way; with speed 0.5 each direction lasts about half a second.
        if (animTimer >= 1f)
        {
            Color temp = start;
            start = end;
            end = temp;

            animTimer = 0;
        }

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

        start = imageToEffect.color;
        origin = imageToEffect.color;
        end = imageToEffect.color;
        end.a = toAlpha;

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
        imageToEffect.color = origin;

    }
}
