/*
 * Tutorial step that, when started, swaps the GUITexture on the parser button at coord for the
 * texture field and then starts each direct child that carries an EventTutorial. Stopping it only
 * stops those children, and NextEvent marks the step finished.
 */
using UnityEngine;
using UnityEngine.UI;


public class ChangeButtonTexture : EventTutorial
{

    public GameObject symbolParser;
    public Vector2 coord;
    public Texture texture;
    Texture lastTexture;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void NextEvent()
    {
        finish_ = true;
    }

    #region implemented abstract members of EventTutorial

    public override void StartEvent()
    {
        finish_ = false;
        SymbolParserTutorial parser = symbolParser.GetComponent<SymbolParserTutorial>();
        // Without a SymbolParserTutorial on symbolParser the swap is skipped, but the children are
        // still started below.
        if (parser != null)
        {
            // change la texture
            GameObject slot = parser.getButton(coord);
            lastTexture = slot.GetComponent<GUITexture>().texture;
            slot.GetComponent<GUITexture>().texture = texture;
        }

        // Appel les autres events a la suite
        for (int i = 0; i < transform.childCount; i++)
        {
            // Children are visited in hierarchy order and those without an EventTutorial are
            // skipped. Grandchildren are not reached from here.
            EventTutorial g = transform.GetChild(i).GetComponent<EventTutorial>();
            if (g != null)
            {
                g.StartEvent();
            }
        }

    }

    public override void StopEvent()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            EventTutorial g = transform.GetChild(i).GetComponent<EventTutorial>();
            if (g != null)
            {
                g.StopEvent();
            }
        }
    }

    #endregion
}
