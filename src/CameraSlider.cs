/*
 * Moves the main camera between the viewpoints in cameras, treated as two rows (indices 0–2 and
 * 3–5), from arrow keys or diagonal swipes. Each move stores the current position as origin and
 * the chosen camera as target, and tells the map's ClickOnRoom which room is shown. Update then
 * lerps between the two points.
 */
using UnityEngine;
using System.Collections.Generic;

public class CameraSlider : MonoBehaviour {

	public GameObject map;
	
	public List<GameObject> cameras;
	public GameObject symbolParser;

	public int sensibility = 10;
	private float speed = 5f;

	private GameObject mainCamera;

	public int currentIndex = 0;
	private  Vector2 touchPositionAtStart = new Vector2();
	public bool inAnim = false;

	public Vector3 target;
	public Vector3 origin;
	public float timer = 0;

	// Use this for initialization
	void Start () {
		currentIndex = 0;
		mainCamera = Camera.main.gameObject;
		mainCamera.transform.position = cameras[0].transform.position;
		touchPositionAtStart = Vector2.zero;
	}
	
	// Update is called once per frame
	void Update () {

		// While either symbol parser's background is active, all camera input and any move in
		// progress are paused.
		if (symbolParser.GetComponent<SymbolParserWindows>() != null)
		{
			if (symbolParser.GetComponent<SymbolParserWindows>().backgroundInst.activeSelf == true)
			{
				return;
			}
		}

		if (symbolParser.GetComponent<SymbolParserTutorial>() != null && symbolParser.GetComponent<SymbolParserTutorial>().backgroundInst.activeSelf == true) {
			return;
		}

		// Keys are read even mid-animation; a new move restarts the lerp from wherever the camera
		// is.
		if (Input.GetKeyDown(KeyCode.RightArrow))
			{NextRoom();}
		else if (Input.GetKeyDown(KeyCode.LeftArrow))
			{LastRoom();}
		else if (Input.GetKeyDown(KeyCode.DownArrow))
			{SwapRoomUp();}
		else if (Input.GetKeyDown(KeyCode.UpArrow))
			{SwapRoomDown();}

		if (inAnim) {
			
			// Lerp clamps timer to 1, so with speed 5 a move takes 0.2 s, then lands exactly on
			// target and ends the animation.
			mainCamera.transform.position = Vector3.Lerp(origin, target, timer);
			timer += Time.deltaTime/1 * speed;
			
			if (mainCamera.transform.position == target) {
				inAnim = false;
			}
		}
		else
		{
			if (Input.touchCount <= 0)
			{
				return;
			}	
			
			if (Input.GetTouch(0).phase == TouchPhase.Began)
			{
				touchPositionAtStart = Input.GetTouch(0).position;
			}
			
			if (Input.GetTouch(0).phase == TouchPhase.Ended && touchPositionAtStart != Vector2.zero)
			{
				// Start minus end, so positive x means the finger moved left and negative y means
				// it moved up.
				Vector2 touchDistance = touchPositionAtStart - Input.GetTouch(0).position;
				
				if (touchDistance != new Vector2(0,0) && touchDistance.magnitude > sensibility)
				{
					// Swipes map by quadrant: up-left changes row upward, down-right downward,
					// down-left goes to the next room, up-right to the previous; a swipe with a
					// zero component matches none.
					if (touchDistance.x > 0 && touchDistance.y < 0)
					{
						SwapRoomUp();
					}
					
					else if (touchDistance.x < 0 && touchDistance.y > 0)
					{
						SwapRoomDown();
					}
					
					else if (touchDistance.x > 0 && touchDistance.y > 0)
					{
						NextRoom();
					}
					
					else if (touchDistance.x < 0 && touchDistance.y < 0)
					{
						LastRoom();
					}
				}
				touchPositionAtStart = Vector2.zero;
			}
			
		}
	}

	void NextRoom() {
		currentIndex++;
		// Index 3 is rejected so the end of the first row does not step into the second.
		if (currentIndex < 0 || currentIndex >= cameras.Count || currentIndex == 3) {
			currentIndex--;
			return;
		}
		
		origin = mainCamera.transform.position;
		target = cameras[currentIndex].transform.position;
		if(map != null)
			{map.GetComponent<ClickOnRoom>().GoToRoom(currentIndex);}
		timer = 0;
		inAnim = true;
	}

	/// <summary>
	/// Down arrow or up-left swipe moves to the other row with a shift: from 1 the +3 gives 4,
	/// remapped to 3; from 2 it gives 5, remapped to 4; from 0 it gives 3, which is rejected.
	/// </summary>
	void SwapRoomUp(){
		currentIndex = currentIndex + 3;
		if (currentIndex < 0 || currentIndex >= cameras.Count || currentIndex == 3) {
			currentIndex = currentIndex - 3;
			return;
		}
		
		
		//RIGHT
		if(currentIndex == 5){
			currentIndex = 4;
			origin = mainCamera.transform.position;
			target = cameras[currentIndex].transform.position;
			if(map != null)
				{map.GetComponent<ClickOnRoom>().GoToRoom(currentIndex);}
			timer = 0;
			inAnim = true;
		}
		else if(currentIndex == 4){
			currentIndex = 3;
			origin = mainCamera.transform.position;
			target = cameras[currentIndex].transform.position;
			if(map != null)
				{map.GetComponent<ClickOnRoom>().GoToRoom(currentIndex);}
			timer = 0;
			inAnim = true;
		}else{
		//PAS RIGHT
			origin = mainCamera.transform.position;
			// With six cameras no index reaches this branch, since 3 is rejected and 6 or more is
			// out of range.
			target = cameras[currentIndex].transform.position;
			if(map != null)
				{map.GetComponent<ClickOnRoom>().GoToRoom(currentIndex);}
			timer = 0;
			inAnim = true;
		}
	}

	/// <summary>
	/// Mirror of SwapRoomUp: from 3 the −3 gives 0, remapped to 1; from 4 it gives 1, remapped to
	/// 2; from 5 it gives 2, which is rejected.
	/// </summary>
	void SwapRoomDown(){
		currentIndex = currentIndex - 3;
		if (currentIndex < 0 || currentIndex >= cameras.Count || currentIndex == 2) {
			currentIndex = currentIndex + 3;
			return;
		}


		//LEFT
		if(currentIndex == 0){
			currentIndex = 1;
			origin = mainCamera.transform.position;
			target = cameras[currentIndex].transform.position;
			if(map != null)
				{map.GetComponent<ClickOnRoom>().GoToRoom(currentIndex);}
			timer = 0;
			inAnim = true;
		}
		else if(currentIndex == 1){
			currentIndex = 2;
			origin = mainCamera.transform.position;
			target = cameras[currentIndex].transform.position;
			if(map != null)
				{map.GetComponent<ClickOnRoom>().GoToRoom(currentIndex);}
			timer = 0;
			inAnim = true;
		}else{
		//PAS LEFT
			origin = mainCamera.transform.position;
			target = cameras[currentIndex].transform.position;
			if(map != null)
				{map.GetComponent<ClickOnRoom>().GoToRoom(currentIndex);}
			timer = 0;
			inAnim = true;
		}
	}

	void LastRoom() {
		Debug.Log ("currentIndex1 : "+ currentIndex);
		currentIndex--;
		Debug.Log ("currentIndex2 : "+ currentIndex);
		// Index 2 is rejected so the start of the second row does not step back into the first.
		if (currentIndex < 0 || currentIndex >= cameras.Count || currentIndex == 2) {
			currentIndex++;
			Debug.Log ("currentIndex3 : "+ currentIndex);
			return;
		}

		origin = mainCamera.transform.position;
		target = cameras[currentIndex].transform.position;
		if(map != null)
			{map.GetComponent<ClickOnRoom>().GoToRoom(currentIndex);}
		timer = 0;
		inAnim = true;
	}
}
