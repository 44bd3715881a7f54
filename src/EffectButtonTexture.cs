/*
 * Blinks one button of a symbol grid by toggling its active state every speed seconds. The button
 * is looked up at grid position coord through the SymbolParserTutorial on symbolParser. finish_ is
 * only set through the public NextEvent, which no code in this class calls, and StopEvent leaves
 * the button active.
 */
using UnityEngine;
using UnityEngine.UI;

public class EffectButtonTexture : EventTutorial 
{
    public GameObject symbolParser;
    public Vector2 coord;
    public float speed;

    private float animTimer = 0f;
    private bool toUpdate = false;
    void Start()
    {

    }

    void Update()
    {
        if (!toUpdate)
            return;

        // Here speed is a period in seconds, not a divisor: with speed 0.5 the button switches on
        // or off about twice a second.
        if (animTimer > speed)
        {
            SymbolParserTutorial s = symbolParser.GetComponent<SymbolParserTutorial>();
            if (s != null)
            {
                GameObject button = s.getButton(coord);
                button.SetActive(!button.activeSelf);
                animTimer = 0;
            }
        }

        animTimer += Time.deltaTime;
    }

    public void NextEvent()
    {
        finish_ = true;
    }

    public override void StartEvent()
    {
        finish_ = false;
        toUpdate = true;
        animTimer = 0f;

        SymbolParserTutorial s = symbolParser.GetComponent<SymbolParserTutorial>();
        if (s != null)
        {
            GameObject button = s.getButton(coord);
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

        SymbolParserTutorial s = symbolParser.GetComponent<SymbolParserTutorial>();

        if (s != null)
        {
            GameObject button = s.getButton(coord);
            // Forced on so the button is not left hidden when blinking stops halfway through a
            // cycle.
            button.SetActive(true);
        }

        toUpdate = false;
    }
}
