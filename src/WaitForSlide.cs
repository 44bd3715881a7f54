/*
 * Finishes the tutorial step on a diagonal swipe or an arrow key, chosen by direction. A touch's
 * start position is stored in its Began phase; in its Ended phase the offset from end to start
 * must be longer than sensibility and have the signs direction requires. With no touch, one arrow
 * key is accepted for each direction.
 */
using UnityEngine;

public class WaitForSlide : EventTutorial
{
    public enum SlideDirection
    {
        Right_Left_Down,
        Right_Left_Up,
        Left_Right_Down,
        Left_Right_Up
    }

    public SlideDirection direction;
    public float sensibility;

    private Vector2 touchPositionAtStart;
    private bool toUpdate = false;

    void Start()
    {

    }

    private void Update()
    {
        
        if (!toUpdate)
            return;

        if (Input.touchCount <= 0)
        {
            if ((direction == SlideDirection.Left_Right_Up && Input.GetKeyDown(KeyCode.LeftArrow))
            || (direction == SlideDirection.Left_Right_Down && Input.GetKeyDown(KeyCode.UpArrow))
            || (direction == SlideDirection.Right_Left_Down && Input.GetKeyDown(KeyCode.RightArrow))
            || (direction == SlideDirection.Right_Left_Up && Input.GetKeyDown(KeyCode.DownArrow)))
            {
                NextEvent();
            }
        }
        else if (Input.GetTouch(0).phase == TouchPhase.Began)
        {
            touchPositionAtStart = Input.GetTouch(0).position;
        }
        else if (Input.GetTouch(0).phase == TouchPhase.Ended && touchPositionAtStart != Vector2.zero)
        {
            // Start minus end, so a swipe to the right gives negative x; for Left_Right_Up, a
            // swipe from (100,100) to (300,250) gives (-200,-150), both negative, with length 250.
            Vector2 positionDiff = touchPositionAtStart - Input.GetTouch(0).position;
            if (positionDiff != Vector2.zero)
            {
                if (positionDiff.magnitude > sensibility)
                {
                    if ((direction == SlideDirection.Left_Right_Up && positionDiff.x < 0 && positionDiff.y < 0)
                    || (direction == SlideDirection.Left_Right_Down && positionDiff.x < 0 && positionDiff.y > 0)
                    || (direction == SlideDirection.Right_Left_Down && positionDiff.x > 0 && positionDiff.y > 0)
                    || (direction == SlideDirection.Right_Left_Up && positionDiff.x > 0 && positionDiff.y < 0))
                    {
                        NextEvent();
                    }
                }
            }
            // Cleared after every swipe, matched or not, so each touch is checked only once.
            touchPositionAtStart = Vector2.zero;
        }
    }

    public void NextEvent()
    {
        finish_ = true;
    }

    public override void StartEvent()
    {
        finish_ = false;
        toUpdate = true;

        for (int i = 0; i < transform.childCount; i++)
        {
            EventTutorial eve = transform.GetChild(i).GetComponent<EventTutorial>();

            if (eve != null)
            {
                eve.StartEvent();
            }
        }
    }

    public override void StopEvent()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            EventTutorial eve = transform.GetChild(i).GetComponent<EventTutorial>();

            if (eve != null)
            {
                eve.StopEvent();
            }
        }
    }
}
