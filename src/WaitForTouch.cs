/*
 * A tutorial step that is marked finished when a touch begins or Space is pressed, and that passes
 * start and stop calls on to any tutorial steps on its child objects.
 */
using UnityEngine;

public class WaitForTouch : EventTutorial {
	bool toUpdate;
	// Update is called once per frame
	void Update () {
		if ( !toUpdate ) {
			return;
		}
		// Only touch 0's Began phase counts, so a held finger triggers once.
		if ( (Input.touchCount > 0 && Input.GetTouch (0).phase == TouchPhase.Began) || Input.GetKeyDown( KeyCode.Space ) ) {
			NextEvent();
		}
	}
	
	public void NextEvent () {
		finish_ = true;
	}
	
	public override	void StartEvent () {
		finish_ = false;
		toUpdate = true;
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
	}
}
