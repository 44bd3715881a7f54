using UnityEngine;

public class TimerScript : MonoBehaviour
{
	/// <summary>
	/// 360 / 60 = 6 degrees per second of a one-minute dial.
	/// </summary>
	const float secondsToDegrees = 360f / 60f;  //Number of degrees in a circle divided by number of seconds in a minute
	float TimeToClock;
	public float TimeSeconds = 60f;
	public float NeedleSpeed = 1f;
	public bool TimerFreeze;
	public int TimeStamp = 1;

	void Start(){
		TimeToClock = TimeSeconds;
		// The game ends after 240 seconds regardless of TimeSeconds or TimerFreeze.
		Invoke("EndGame", 240f);
	}

	void Update ()
	{
		// Stamps advance one per frame at most, at 3/4, 1/2 and 1/4 of the starting time; with 60
		// seconds that is 45, 30 and 15.
		if(TimeSeconds <= ((TimeToClock/4)*3) && TimeStamp == 1 && TimeStamp != 2)
		{
			TimeStamp = 2;
			Debug.Log("TimeStamp à " + TimeStamp);
		}

		if(TimeSeconds <= ((TimeToClock/4)*2) && TimeStamp == 2 && TimeStamp != 3)
		{
			TimeStamp = 3;
			Debug.Log("TimeStamp à " + TimeStamp);
		}

		if(TimeSeconds <= ((TimeToClock/4)*1) && TimeStamp == 3 && TimeStamp != 4)
		{
			TimeStamp = 4;
			Debug.Log("TimeStamp à " + TimeStamp);
		}
		TimeSeconds -= Time.deltaTime;

		// The turn is per second of play: one full turn of the dial over the starting time.
		transform.Rotate (0, 0, -secondsToDegrees*(60 / (TimeToClock))*Time.deltaTime); //Rotate the needle
	}

	public void EndGame()
	{
		GameObject.Find("ScoreManager").GetComponent<ObjectifSecondaire>().Fin();
	}
}
