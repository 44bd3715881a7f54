/*
 * Holds one symbol name on a UI button, shows the sprite that matches it, and on click asks the
 * SymbolTutorialDrawer on the "symbolMeca" object to launch that symbol. CombGen calls
 * SpriteChange to set the name, and the click listener registered in Start reads it back through
 * Click.
 */
using UnityEngine;
using UnityEngine.UI;

public class CombiButton : MonoBehaviour {

    /// <summary>
    /// SpriteChange sets this, and Click passes it unchanged to LaunchSymbol.
    /// </summary>
    public string SymbolName;

    public Sprite Apaisement_1;
    public Sprite Apaisement_2;
    public Sprite Apaisement_3;
    public Sprite Gavage_1;
    public Sprite Gavage_2;
    public Sprite Gavage_3;
    public Sprite Mutisme_1;
    public Sprite Mutisme_2;
    public Sprite Mutisme_3;
    public Sprite Purification_1;
    public Sprite Purification_2;
    public Sprite Purification_3;

	// Use this for initialization
	void Start ()
	{
        // The click is registered in code, so Click only runs on a press after Start has run.
        GetComponent<Button>().onClick.AddListener(() =>
        {
            Click();
        });
	}

	// Update is called once per frame
	void Update ()
    {

	}

    //on lance le mini game du symbole avec la fonction le script tuto
    public void Click()
    {
        GameObject.FindGameObjectWithTag("symbolMeca").GetComponent<SymbolTutorialDrawer>().LaunchSymbol(SymbolName);
        Debug.Log("memo debug" + SymbolName);

    }

    public void SpriteChange(string Combname)
    {
        // The name is stored before any match is tried. A name that matches none of the twelve
        // checks still becomes the launched symbol, while the Image keeps its previous sprite.
        SymbolName = Combname;

        // Each check compares the exact string CombGen builds; for example, "Gavage_2" selects the
        // Gavage_2 sprite.
        if (Combname == "Apaisement_1")
        {
            GetComponent<Image>().sprite = Apaisement_1;
        }
        if (Combname == "Apaisement_2")
        {
            GetComponent<Image>().sprite = Apaisement_2;
        }
        if (Combname == "Apaisement_3")
        {
            GetComponent<Image>().sprite = Apaisement_3;
        }
        if (Combname == "Gavage_1")
        {
            GetComponent<Image>().sprite = Gavage_1;
        }
        if (Combname == "Gavage_2")
        {
            GetComponent<Image>().sprite = Gavage_2;
        }
        if (Combname == "Gavage_3")
        {
            GetComponent<Image>().sprite = Gavage_3;
        }
        if (Combname == "Mutisme_1")
        {
            GetComponent<Image>().sprite = Mutisme_1;
        }
        if (Combname == "Mutisme_2")
        {
            GetComponent<Image>().sprite = Mutisme_2;
        }
        if (Combname == "Mutisme_3")
        {
            GetComponent<Image>().sprite = Mutisme_3;
        }
        if (Combname == "Purification_1")
        {
            GetComponent<Image>().sprite = Purification_1;
        }
        if (Combname == "Purification_2")
        {
            GetComponent<Image>().sprite = Purification_2;
        }
        if (Combname == "Purification_3")
        {
            GetComponent<Image>().sprite = Purification_3;
        }
    }
}
