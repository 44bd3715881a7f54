using UnityEngine;

/// <summary>
/// Blinks the attached CanvasGroup: shown for TimeOn seconds, hidden for TimeOff seconds.
/// </summary>
public class TouchAnywhere : MonoBehaviour {

	public float ActualTime = 0;
	public bool visible = true;
	public float TimeOn = 1.5f;
	public float TimeOff = 0.375f;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		//	ON
		if(visible){

			//Si on a atteint le temps voulu
			if(ActualTime >= TimeOn) {
				// on dit qu'on n'est plus visible
				visible = false;

				// on reset l'actual time
				ActualTime = 0;

				// on modifi l'alpha de l'image
				GetComponent<CanvasGroup>().alpha = 0;

			}else{
				// on ajoute le temps écoulé à actual time
				ActualTime += Time.deltaTime;
			}
		}

		//	OFF
		if(!visible){

			// Si on a atteint le temps voulu
			if(ActualTime >= TimeOff) {
				// on dit qu'on s'est visible
				visible = true;

				// on reset l'actual time
				ActualTime = 0;

				// on modifi l'alpha de l'image
				GetComponent<CanvasGroup>().alpha = 1;

			}else{
				// on ajoute le temps écoulée à actual time
				ActualTime += Time.deltaTime;
			}
		}
	}
}
