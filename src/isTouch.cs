using UnityEngine;

/// <summary>
/// The flag latches true and nothing here clears it back to false.
/// </summary>
public class isTouch : MonoBehaviour {

    public bool touch;

    // Use this for initialization
    void Start()
    {
        touch = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.touchCount > 0)
        {
            // A touch counts on release, not press. The return skips the mouse check, so a tap
            // cannot also register as a click in the same frame.
            if (Input.GetTouch(0).phase == TouchPhase.Ended && touch == false) //if touch ended
            {
                RaycastHit hit;
                Ray ray = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
                if (Physics.Raycast(ray, out hit) && hit.collider == this.gameObject.collider) //cast the ray (the raycast) and check another collider is attached
                {
                    touch = true;
                }
                return;
            }
        }

        if (Input.GetMouseButtonDown(0) && touch == false) //if touch (or click) on screen
        {
            RaycastHit hit;
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out hit) && hit.collider == this.gameObject.collider) //cast the ray (the raycast) and check another collider is attached
            {
                touch = true;
            }      
        }

    }
}
