/*
 * Shows one line of text with a typewriter effect. StartEvent builds a one-entry list and calls
 * NextEvent, and Update then adds one character each time timer passes printDelay. A Space press
 * or a new touch completes the line at once, or, once the line is complete, calls NextEvent, which
 * marks the event finished.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class BasicEvent : EventTutorial {
    public Text text;
    public float printDelay;
    private int index;
    private bool animString;
    private int indexString;
    private float timer;

	private bool specialNext;

	List<string> stringToDraw;

	void Update() {
		if(stringToDraw == null)
			return ;
		if(Input.GetKeyDown(KeyCode.Space) || (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began)) {
			if(! specialNext) {
				if(animString == false) {
					NextEvent();
				}
				else {
					animString = false;
					text.text = stringToDraw[index];
				}
			}
		}

		if(animString && timer > printDelay) {
			text.text += stringToDraw[index][indexString];
			indexString++;
			if(indexString == stringToDraw[index].Length) {
				animString = false;
				indexString = 0;
			}
			timer = 0.0f;
		}

		timer += Time.deltaTime;
	}

	public void NextEvent() {
		// StartEvent sets index to -1, so the first call lands on 0. On the last entry the index
		// stays where it is, and each further call sets finish_ again.
		if(index == stringToDraw.Count - 1) {
			finish_ = true;
			return ;
		}
		index++;
		indexString = 0;
		animString = true;
		timer = 0.0f;
		text.text = string.Empty;
	}
	
	public override void StartEvent()
	{
		stringToDraw = new List<string>();
		stringToDraw.Insert(0, "Mon text");
		finish_ = false;
		specialNext = false;
		index = -1;
		NextEvent();
	}
	
	public override void StopEvent()
	{
	}
}
