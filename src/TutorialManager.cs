using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

/// <summary>
/// Runs the tutorial steps in list order; only one EventTutorial is started at a time and the next
/// starts a frame after the previous one is disabled.
/// </summary>
public class TutorialManager : MonoBehaviour {
	public List<EventTutorial> events;
	public float startTime;
	public Image fadeImage;

	float timer_;
	int index_;
	bool launch_;

	// Use this for initialization
	void Start () {
		index_ = 0;
		timer_ = 0.0f;
		launch_ = false;
	}
	
	// Update is called once per frame
	void Update () {
		timer_ += Time.deltaTime;
		// launch first event
		if(timer_ > startTime && launch_ == false) {
			events[index_].GetComponent<EventTutorial>().StartEvent();
			Debug.Log("Start Event : " + events[index_].gameObject.name);
			launch_ = true;
			// fade from black to start texture
		} else {
			// Fades over half of startTime: with startTime 2, timer 0.5 gives a half-clear overlay
			// and timer 1 a fully clear one; Lerp clamps past that.
			fadeImage.color = Color.Lerp(Color.black, Color.clear, timer_ / (startTime / 2.0f));
		}

		// The last step is never stopped here; once it finishes the title scene is loaded instead.
		if(events[index_].GetComponent<EventTutorial>().isFinish && index_ < events.Count - 1) {
			events[index_].StopEvent();
			events[index_].enabled = false;
			Debug.Log("Stop Event");
			index_++;
			// add one frame to disable component before launch new one
			StartCoroutine("launch_event");
		} 
		else if (events[index_].GetComponent<EventTutorial>().isFinish && index_ >= events.Count - 1) {
			Application.LoadLevel("TitleScreenv2");
		}

	}

	IEnumerator launch_event() {
		yield return new WaitForEndOfFrame();
		events[index_].GetComponent<EventTutorial>().StartEvent();
	}
}
