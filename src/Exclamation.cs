/*
 * Moves a UI marker toward one of six room points and removes it when it arrives. Start reparents
 * it under "Canvas" and looks up the PointRoom1–6 objects, and LerpTo chooses the room. After one
 * second, Update eases both scale and position toward that room every frame. It destroys the
 * object once it is within stopDistance of the target.
 */
using UnityEngine;

public class Exclamation : MonoBehaviour
{
    /// <summary>
    /// Room number 1–6, set by LerpTo. With any other value nothing moves, and the distance check
    /// uses whatever target was last stored, which starts as Vector3.zero.
    /// </summary>
    public int lerpTarget;
    public float speed;
    public float timer;
    public Vector3 scale;
    public float stopDistance;
    public Vector3 target;

    public GameObject point1;
    public GameObject point2;
    public GameObject point3;
    public GameObject point4;
    public GameObject point5;
    public GameObject point6;

	// Use this for initialization
	void Start ()
    {
        // Passing true keeps the marker's world position when it is reparented, so the move starts
        // from where it was spawned.
        gameObject.transform.SetParent(GameObject.Find("Canvas").transform,true);
        // The scale the marker eases toward while it moves.
        scale = new Vector3(0.3f,0.3f,0.3f);
        point1 = GameObject.Find("PointRoom1");
        point2 = GameObject.Find("PointRoom2");
        point3 = GameObject.Find("PointRoom3");
        point4 = GameObject.Find("PointRoom4");
        point5 = GameObject.Find("PointRoom5");
        point6 = GameObject.Find("PointRoom6"); 
    }
	
	// Update is called once per frame
	void Update ()
    {
        // The timer is only reset on the frame of the destroy, so after the first second every
        // frame runs the move.
        timer += Time.deltaTime;
        if (timer >= 1.0f)
        {            
            if (lerpTarget == 1)
            {
                // Lerping with t = deltaTime * speed closes a fixed fraction of the remaining gap
                // each frame. With speed 5 and deltaTime 0.02, t is 0.1, so 10% of the distance
                // closes per frame and the marker slows as it nears the point.
                transform.localScale = Vector3.Lerp(transform.localScale, scale, Time.deltaTime * speed);
                transform.position = Vector3.Lerp(transform.position, point1.transform.position, Time.deltaTime * speed);
                target = point1.transform.position;
            }
            else if (lerpTarget == 2)
            {
                transform.localScale = Vector3.Lerp(transform.localScale, scale, Time.deltaTime * speed);
                transform.position = Vector3.Lerp(transform.position, point2.transform.position, Time.deltaTime * speed);
                target = point2.transform.position;
            }
            else if (lerpTarget == 3)
            {
                transform.localScale = Vector3.Lerp(transform.localScale, scale, Time.deltaTime * speed);
                transform.position = Vector3.Lerp(transform.position, point3.transform.position, Time.deltaTime * speed);
                target = point3.transform.position;
            }
            else if (lerpTarget == 4)
            {
                transform.localScale = Vector3.Lerp(transform.localScale, scale, Time.deltaTime * speed);
                transform.position = Vector3.Lerp(transform.position, point4.transform.position, Time.deltaTime * speed);
                target = point4.transform.position;
            }
            else if (lerpTarget == 5)
            {
                transform.localScale = Vector3.Lerp(transform.localScale, scale, Time.deltaTime * speed);
                transform.position = Vector3.Lerp(transform.position, point5.transform.position, Time.deltaTime * speed);
                target = point5.transform.position;
            }
            else if (lerpTarget == 6)
            {
                transform.localScale = Vector3.Lerp(transform.localScale, scale, Time.deltaTime * speed);
                transform.position = Vector3.Lerp(transform.position, point6.transform.position, Time.deltaTime * speed);
                target = point6.transform.position;
            }
            
            // The approach never fully reaches the point, so the destroy depends on stopDistance
            // being above zero.
            if (Vector3.Distance(transform.position,target)<stopDistance)
            {
                // Destroy takes effect at the end of the frame, so the timer reset after it still
                // runs.
                Destroy(this.gameObject);
                timer = 0;
            }
        }

    }
    public void LerpTo(int roomNbr)
    {
        lerpTarget = roomNbr;
    }
}
