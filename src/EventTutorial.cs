/*
 * Base class for tutorial steps that subclasses start, stop and mark finished.
 */
using UnityEngine;

public abstract class EventTutorial : MonoBehaviour {
	protected bool finish_;
	
	public bool isFinish{
		get{ return finish_; }
	}
	
	public abstract void StartEvent();
	public abstract void StopEvent();
	
}
