/*
 * Blinks a GameObject by toggling it active every speed seconds until a new touch or Space press
 * sets finish_. Setting finish_ does not stop the blinking; only StopEvent clears toUpdate.
 */
using UnityEngine;
using UnityEngine.UI;

public class ObjectEffect : EventTutorial 
{
    public GameObject objectToEffect;
    public float speed;

    /// <summary>
    /// Seconds since the last toggle; speed is the toggle period, so speed 0.3 gives roughly three
    /// switches per second.
    /// </summary>
    float animTimer = 0f;

    private bool toUpdate = false;

    private void Update()
    {
        if (!toUpdate)
            return;

        if ((Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began) || Input.GetKeyDown(KeyCode.Space))
        {
            NextEvent();
        }

        if (animTimer > speed)
        {
            objectToEffect.SetActive(!objectToEffect.activeSelf);
            animTimer = 0;
        }

        animTimer += Time.deltaTime;
    }

    public void NextEvent()
    {
        finish_ = true;
        animTimer = 0f;
    }

    public override void StartEvent()
    {
        toUpdate = true;
        finish_ = false;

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
        // Leaves the object visible, whichever half of the blink it was in.
        objectToEffect.SetActive(true);
    }
}
