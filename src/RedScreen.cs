/*
 * Flashes a full-screen UI image when SymbolFail is called. The call resets a timer, sets a flag
 * and plays a sound. While the flag holds, OnGUI shows the image and stretches it to the screen,
 * and Update fades its alpha as the timer grows. A coroutine clears the flag after displayTime
 * seconds.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class RedScreen : MonoBehaviour
{
    public UnityEngine.Texture RedEffect;
    public bool displayRedScreen = false;
    public float timer;
    public float displayTime = 1f;


    Transform myTransform;

    void Start()
    {
        // Starting above displayTime stops Update from fading anything until SymbolFail resets the
        // timer to 0.
        timer = 3.0f;
        GetComponent<Image>().enabled = false;
    }

    void Update()
    {
        if (timer < displayTime)
        {
            Color c = GetComponent<Image>().color;
            // Alpha falls linearly with elapsed time: at timer 0.25 it is 0.75, and with
            // displayTime 1 it nears 0 just as the fade stops.
            c.a = 1.0f - timer;
            GetComponent<Image>().color = c;
            timer += Time.deltaTime;
        }
    }

    public void SymbolFail()
    {


        // A call while the effect is showing is ignored, so neither the timer nor the coroutine
        // restarts.
        if (!displayRedScreen)
        {
            timer = 0.0f;
            displayRedScreen = true;
            if (AudioManager.sound)
            {
                AudioManager.PlaySound("Symbole_Loose");
            }
            StartCoroutine(StopDisplayingEffect());
        }
    }

    void OnGUI()
    {
        if (displayRedScreen == true)
        {
           GetComponent<Image>().enabled = true;
           GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, Screen.width);
           GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, Screen.height);
           
        }
        else
        {
            GetComponent<Image>().enabled = false;
        }
    }

    IEnumerator StopDisplayingEffect()
    {
        yield return new WaitForSeconds(displayTime);
        displayRedScreen = false;
    }
}
