/*
 * Replays a stored symbol as an animated stroke on the main camera's LineDrawer. The symbol's
 * cells and each cell's screen rect come from the SymbolParserWindows component on the same
 * object. LaunchSymbol sets up the path and draws the first point, and Update then moves a touch
 * point from cell to cell. Stop clears the line and unfreezes the SymbolTaskManager on the
 * "SymbolMecanichs" object.
 */
using UnityEngine;
using System.Collections.Generic;

public class SymbolTutorialDrawer : MonoBehaviour {

	List<Vector2> path;
	bool inAnim;
	float timer;
	float duration;
	int currentIndex;

	// Use this for initialization
	void Start () {
		inAnim = false;
		currentIndex = 0;
		duration = 2f;
		timer = 0f;
	}
	
	// Update is called once per frame
	void Update () {
		if (inAnim) {
			// Reads the current and next point, so a launched path needs at least two points.
			Rect prevRect = GetComponent<SymbolParserWindows>().getRect(path[currentIndex]);
			Rect nextRect = GetComponent<SymbolParserWindows>().getRect(path[currentIndex+1]);

			Vector3 prevCoordTouch = new Vector3 (prevRect.center.x / Screen.width, prevRect.center.y / Screen.height, 0.0f);
			Vector3 targetCoordTouch = new Vector3 (nextRect.center.x / Screen.width, nextRect.center.y / Screen.height, 0.0f);

			// Each segment takes duration / 10 = 0.2 s. At 60 fps timer gains about 0.0083 per
			// frame, so timer * 10 reaches 1 after about 12 frames. Lerp clamps at 1, so the exact
			// equality below then holds.
			Vector3 touchCoord = Vector3.Lerp (prevCoordTouch, targetCoordTouch, timer * 10f);
			if(touchCoord == targetCoordTouch){
				timer = 0f;
				currentIndex ++;
				// Reaching the final index ends the replay; the last segment is not added as a
				// line because Stop clears the line anyway.
				if(currentIndex == path.Count -1){
					Stop();
				}
				else{
					Camera.main.GetComponent<LineDrawer>().AddLine(new Vector3(nextRect.center.x / Screen.width, nextRect.center.y / Screen.height, 0.0f));
				}
			}
			else{
				Camera.main.GetComponent<LineDrawer>().SetTouch(touchCoord);
			}

			timer += (Time.deltaTime / duration);
		}
	}

	public void LaunchSymbol(string name){
		if (inAnim)
			return;

		// Launching is ignored while a replay runs. An unknown name clears the line and leaves the
		// drawer idle.
		path = GetComponent<SymbolParserWindows>().getSymbols (name);
		currentIndex = 0;
		timer = 0f;
		Camera.main.GetComponent<LineDrawer>().Reset();

		if (path == null)
						return;

		Rect ptRect = GetComponent<SymbolParserWindows>().getRect(path[currentIndex]);

		Camera.main.GetComponent<LineDrawer>().AddLine(new Vector3(ptRect.center.x / Screen.width, ptRect.center.y / Screen.height, 0.0f));
		inAnim = true;
	}

	public void Stop(){
		GameObject.Find("SymbolMecanichs").GetComponent<SymbolTaskManager>().Freeze = false;
		Camera.main.GetComponent<LineDrawer>().Reset();
		inAnim = false;
	}
}
