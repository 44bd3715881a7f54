using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;		//Allows us to use Lists. 
using Fabric;

public class WaitForSymbol : EventTutorial {
    public Text textBox;
    public GameObject symbolParser;
    public List<string> symbolKey;	//store the predetermined number of the symbol to tap
	public string failMessage;	//message to the player to let them know they tapped the wrong symbol

	bool toUpdate;

	// Use this for initialization
	void Start () {
	}

	// Update is called once per frame
	void Update () {
		if ( !toUpdate ) {
			return;
		}
		SymbolParserTutorial sp = symbolParser.GetComponent< SymbolParserTutorial >();
		if ( sp != null ) {
			// Only acts once the parser reports a match. The win sound plays on every match, even
			// when the symbol turns out to be wrong.
			if ( sp.isMatching ) {
                AudioManager.PlaySound("Symbol_Win");
                // Any entry in symbolKey counts as correct. An empty list means every tap fails.
                foreach ( string s in symbolKey ) {
					if ( sp.MatchingSymbol.CompareTo( s ) == 0 ) {
						NextEvent();
						return;
					}
                }
                textBox.text = failMessage;
                AudioManager.PlaySound("Symbol_Loose");
                sp.Reset();
            }
		}
	}

	public void NextEvent () {
		finish_ = true;
	}

	public override	void StartEvent () {
		textBox.enabled = true;
		finish_ = false;
		toUpdate = true;
		// Child steps start along with this one and stop along with it.
		for ( int i = 0; i < transform.childCount; ++i ) {
			EventTutorial next = transform.GetChild(i).GetComponent<EventTutorial>();
			if ( next != null ) {
				next.StartEvent();
			}
		}
	}

	public override	void StopEvent () {
		for ( int i = 0; i < transform.childCount; ++i ) {
			EventTutorial next = transform.GetChild(i).GetComponent<EventTutorial>();
			if ( next != null ) {
				next.StopEvent();
			}
		}

		// The parser is reset on stop so that a match left over cannot end the next step at once.
		SymbolParserTutorial sp = symbolParser.GetComponent< SymbolParserTutorial >();
		if ( sp != null ) {
			sp.Reset();
		}
		toUpdate = false;
	}
}
