/*
 * Types out an inspector-supplied list of lines while toggling toSwap every 0.4 seconds until
 * nbSwap reaches maxSwap. toSwap is left shown when the event stops.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class MakeSomethingADispear : EventTutorial {
	public Text text;
	public float printDelay;
	public List<string> stringToDraw;
	public int maxSwap;
	public GameObject toSwap;

	float timer;
	float timerAnim;
	int index;
	int indexString;
	bool animString;
	bool specialNext;
	public int nbSwap;

	void Update() {
		if(stringToDraw == null)
			return ;
		if(Input.GetKeyDown(KeyCode.Space) || (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began)) {
			Debug.Log("Next Event final");
			if(specialNext == false) {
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
		// StartEvent does not reset nbSwap, so its inspector value counts against maxSwap.
		if(timerAnim > 0.4f && nbSwap < maxSwap) {
			toSwap.SetActive(!toSwap.activeSelf);
			timerAnim = 0.0f;
			nbSwap++;
		}
		timer += Time.deltaTime;
		timerAnim += Time.deltaTime;
	}
	
	public void NextEvent() {
		// With an empty list, index -1 equals Count - 1, so StartEvent finishes the event
		// immediately.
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
		finish_ = false;
		specialNext = false;
		index = -1;
		timerAnim = 0.0f;
		NextEvent();
	}
	
	public override void StopEvent()
	{
		// An odd maxSwap, e.g. 3, ends with toSwap hidden after hide, show, hide, so it is forced
		// visible here.
		toSwap.SetActive(true);
	}
}
