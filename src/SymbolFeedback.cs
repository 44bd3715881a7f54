/*
 * Flashes a feedback image. SymbolFeed shows it and restarts a fade, a coroutine hides it after
 * displayTime seconds, and OnGUI copies DisplayFeedback onto the image's enabled state.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SymbolFeedback : MonoBehaviour
{

    Transform myTransform;
    public bool DisplayFeedback;
    public float timer = 0f;
    public float displayTime = 1f;
    // Use this for initialization
    void Start()
    {
        // Starting with timer equal to displayTime keeps the fade idle until SymbolFeed resets the
        // timer.
        timer = displayTime;
        Color color = GetComponent<Image>().color;
        color.a = 0.75f;
        GetComponent<Image>().color = color;
        GetComponent<Image>().enabled = false;
    }

    // Update is called once per frame
    void Update()
    {

        if (timer < displayTime)
        {
            Color color = GetComponent<Image>().color;
            // Alpha falls linearly from 0.75. With the default displayTime of 1, a timer of 0.5
            // gives an alpha of 0.375.
            color.a = (1 - timer) * 0.75f;
            GetComponent<Image>().color = color;
            timer += Time.deltaTime;
        }


    }

    public void SymbolFeed()
    {
        // Calls made while the image is already showing are ignored, so the fade is not restarted.
        if (DisplayFeedback == false)
        {
            this.timer = 0f;
            DisplayFeedback = true;
            StartCoroutine(StopDisplayingEffect());
        }
    }

    void OnGUI()
    {
        if (DisplayFeedback)
        {
            GetComponent<Image>().enabled = true;
        }
        else
        {
            GetComponent<Image>().enabled = false;
        }



    }

    IEnumerator StopDisplayingEffect()
    {
        yield return new WaitForSeconds(displayTime);
        DisplayFeedback = false;
    }
}
