/*
 * Same replay as SymbolTutorialDrawer, but it reads cells and rects from SymbolParserTutorial. Its
 * Stop only clears the line, so SymbolParserTutorial can call it on any player press to cancel a
 * demonstration.
 */
using UnityEngine;
using System.Collections.Generic;

public class SymbolTutorialDrawerTutorial : MonoBehaviour {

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
			Rect prevRect = GetComponent<SymbolParserTutorial>().getRect(path[currentIndex]);
			Rect nextRect = GetComponent<SymbolParserTutorial>().getRect(path[currentIndex+1]);
			
			Vector3 prevCoordTouch = new Vector3 (prevRect.center.x / Screen.width, prevRect.center.y / Screen.height, 0.0f);
			Vector3 targetCoordTouch = new Vector3 (nextRect.center.x / Screen.width, nextRect.center.y / Screen.height, 0.0f);
			
			// The lerp parameter grows ten times faster than timer, so each hop between cells
			// lasts 0.2 s.
			Vector3 touchCoord = Vector3.Lerp (prevCoordTouch, targetCoordTouch, timer * 10f);
			if(touchCoord == targetCoordTouch){
				timer = 0f;
				currentIndex ++;
				// The replay stops on arriving at the last point; until then each reached cell is
				// fixed into the line.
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
		
		// Only the first stored variant of the symbol is replayed.
		path = GetComponent<SymbolParserTutorial>().getSymbols (name);
		currentIndex = 0;
		timer = 0f;
		Camera.main.GetComponent<LineDrawer>().Reset();
		
		if (path == null)
			return;
		
		Rect ptRect = GetComponent<SymbolParserTutorial>().getRect(path[currentIndex]);
		
		Camera.main.GetComponent<LineDrawer>().AddLine(new Vector3(ptRect.center.x / Screen.width, ptRect.center.y / Screen.height, 0.0f));
		inAnim = true;
	}
	
	/// <summary>
	/// Called both at the end of a replay and from SymbolParserTutorial when the player presses a
	/// cell.
	/// </summary>
	public void Stop(){
		Camera.main.GetComponent<LineDrawer>().Reset();
		inAnim = false;
	}
}
