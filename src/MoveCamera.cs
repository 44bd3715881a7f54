/*
 * Pans the main camera in a straight line from start to end over speed seconds as a tutorial step,
 * then finishes by itself. Child EventTutorial components are started and stopped together with
 * it.
 */
using UnityEngine;

public class MoveCamera : EventTutorial 
{
    public Transform start;
    public Transform end;
    public float speed;

    private bool toUpdate = false;
    private float timer;

    private void Update()
    {
        if (!toUpdate)
            return;

        // After the pan, timer stays at or above 1, so Update no longer moves the camera even
        // while toUpdate is still true.
        if (timer <= 1)
        {
            Camera.main.transform.position = Vector3.Lerp(start.position, end.position, timer);
            // With speed 3, timer rises about a third per second, so the pan takes three seconds.
            timer += Time.deltaTime / speed;

            // The step finishes by itself when the pan completes, with the camera at the end.
            if (timer >= 1)
            {
                Camera.main.transform.position = end.position;
                NextEvent();
            }
        }
    }

    public void NextEvent()
    {
        finish_ = true;
    }

    public override void StartEvent()
    {
        finish_ = false;
        timer = 0f;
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

        toUpdate = false;
    }
}
