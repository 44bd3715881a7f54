/*
 * Moves the object in a loop through seven checkpoints at a constant speed. Checkpoint positions
 * are copied once in Start, so moving a checkpoint later has no effect. On reaching a target
 * within stopDistance, the object switches to the next target, and position7 leads back to
 * position1.
 */
using UnityEngine;

public class TravellingCamera : MonoBehaviour {

	public GameObject checkpoint1;
	public GameObject checkpoint2;
	public GameObject checkpoint3;
	public GameObject checkpoint4;
	public GameObject checkpoint5;
	public GameObject checkpoint6;
	public GameObject checkpoint7;

	public Vector3 position1;
	public Vector3 position2;
	public Vector3 position3;
	public Vector3 position4;
	public Vector3 position5;
	public Vector3 position6;
	public Vector3 position7;

	public Vector3 target;
	public float speed;
	public float stopDistance;

	// Use this for initialization
	void Start () {
		position1 = checkpoint1.transform.position;
		position2 = checkpoint2.transform.position;
		position3 = checkpoint3.transform.position;
		position4 = checkpoint4.transform.position;
		position5 = checkpoint5.transform.position;
		position6 = checkpoint6.transform.position;
		position7 = checkpoint7.transform.position;

		// The first leg goes from wherever the object starts to checkpoint 2.
		target = position2;
	}
	
	// Update is called once per frame
	void Update () {
		// MoveTowards never overshoots, so with speed 5 and a 0.02 s frame the object moves at
		// most 0.1 units.
		float step = speed * Time.deltaTime;
		gameObject.transform.position = Vector3.MoveTowards(gameObject.transform.position,target,step);
		
		if(Vector3.Distance(gameObject.transform.position, target) < stopDistance)
		{
			// Vector3 equality is approximate, and the first matching branch wins if two
			// checkpoints share a position.
			if (target == position1) {
				target = position2;
			}
			else if (target == position2) {
				target = position3;
			}
			else if (target == position3) {
				target = position4;
			}
			else if (target == position4) {
				target = position5;
			}
			else if (target == position5) {
				target = position6;
			}
			else if (target == position6) {
				target = position7;
			}
			else if (target == position7) {
				target = position1;
			}
		}
	}
}
