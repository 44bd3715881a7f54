/*
 * On click, freezes the SymbolTaskManager on "SymbolMecanichs" and then launches the symbol named
 * after this button's GameObject.
 */
using UnityEngine;
using UnityEngine.UI;

public class MemoButton : MonoBehaviour {

	// Use this for initialization
	void Start ()
	{
        GetComponent<Button>().onClick.AddListener(() =>
        {
            Click();
        });
    }

	// Update is called once per frame
	void Update ()
    {

	}

    public void Click()
    {
        GameObject.Find("SymbolMecanichs").GetComponent<SymbolTaskManager>().Freeze = true;
        GameObject.FindGameObjectWithTag("symbolMeca").GetComponent<SymbolTutorialDrawer>().LaunchSymbol(transform.name);
    }
}
