/*
 * Builds a square grid of GUITexture buttons over a background and turns one finger or mouse
 * stroke across them into an ordered list of grid cells. The stroke is matched against point
 * sequences loaded from XML assets under Resources "Shapes/". Press starts the stroke, drag
 * extends it, and release matches it. While the stroke is drawn, each visited button is turned
 * green and a LineDrawer on the main camera is fed the cell centres in 0..1 screen coordinates.
 * OnActive shows or hides the whole grid. A sibling SymbolTutorialDrawerTutorial replays stored
 * symbols through getSymbols and getRect.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;


public class SymbolParserTutorial : MonoBehaviour {

	public GameObject background;
	public GameObject button;
	public int AreaSize;
	public int ButtonSize;
	public int NbButtonsPerLine;
	public bool symbolFail;
	public bool activeBool;

	/// <summary>
	/// Keyed by (column, row) grid indices; Start places row 0 at the top of the area.
	/// </summary>
	private Dictionary<Vector2, GameObject> map;
	/// <summary>
	/// (-1, -1) means no cell is selected yet; the release and drag branches test x == -1 for this.
	/// </summary>
	private Vector2 currentSelected;
	private List<Vector2> path;
	
	/// <summary>
	/// Symbol name mapped to every alternative cell sequence loaded under that name.
	/// </summary>
	private Dictionary<string, List<List<Vector2>>> allSymbols;

	private bool isMatch;
	private string lastMatchingPath;

	/// <summary>
	/// When specialMode is set through ActiveSpecialMatch, a stroke may only begin on startPoint.
	/// </summary>
	private Vector2 startPoint;
	private bool specialMode;
	private bool specialModeAvailable;
	public GameObject backgroundInst;

	/// <summary>
	/// Static, so the last result is shared by every instance and outlives this component.
	/// </summary>
	public static string LastSymbol;
	public string MatchingSymbol{
		get{return LastSymbol; }
	}
	
	public bool isMatching{
		get{return isMatch;}
	}
	
	public List<Vector2> Path{
		get{ return path; }
	}

	/// <summary>
	/// Read-once flag: a true value is returned once and cleared, so the next read gives false
	/// until symbolFail is set again.
	/// </summary>
	public bool isSymbolFailed{
		get { 
			if(symbolFail){
				symbolFail = !symbolFail;
				return !symbolFail; 
			}
			return symbolFail;
		}
	}
	public int compteur = 0;
	public float timer = 0;
	public enum InputTarget
	{
		WINDOWS,
		ANDROID
	}
	
	public InputTarget inputs;
	public float buttonHitboxScale = 1f;

	/// <summary>
	/// Clears the line and the stroke on both show and hide. The timer is zeroed on show so Update
	/// ignores input for the first 0.5 s.
	/// </summary>
	public void OnActive(bool val){
		foreach(KeyValuePair<Vector2,GameObject> entry in map){
			entry.Value.SetActive(val);
		}
		backgroundInst.SetActive (val);
		if (Camera.main != null) {
			Camera.main.GetComponent<LineDrawer>().Reset();
		}
		activeBool = val;
		Reset ();
		timer = val ? 0f : 1f;
	}

	/// <summary>
	/// Returns only the first stored variant of the named symbol, or null when the name is unknown.
	/// </summary>
	public List<Vector2> getSymbols(string name){
		foreach (KeyValuePair<string, List<List<Vector2>> > entry in allSymbols) {
			if(string.Compare(name, entry.Key) == 0){
				return entry.Value[0];
			}
		}
		return null;
	}

	/// <summary>
	/// The Dictionary indexer throws for a coordinate outside the grid.
	/// </summary>
	public Rect getRect(Vector2 coord){
		return map [coord].GetComponent<GUITexture> ().GetScreenRect ();
	}

	// Use this for initialization
	void Start () {
		GameObject backInst = (GameObject) Instantiate(background, transform.position, transform.rotation);

		if (backInst.GetComponent<GUITexture> () != null) {
			backInst.GetComponent<GUITexture>().pixelInset = new Rect(-AreaSize / 2, -AreaSize / 2,  AreaSize, AreaSize);
		}

		backgroundInst = backInst;

		map = new Dictionary<Vector2, GameObject>();
		path = new List<Vector2>();
		currentSelected = new Vector2();
		
		// Row-major fill: with 3 per line, i = 5 gives column 2, row 1.
		for(int i = 0; i < NbButtonsPerLine * NbButtonsPerLine; i++){
			
			int xidx = i % NbButtonsPerLine;
			int yidx = i / NbButtonsPerLine;
			
			int pixelX = xidx * (AreaSize / NbButtonsPerLine);
			int pixelY = yidx * (AreaSize / NbButtonsPerLine);
			
			// Integer arithmetic throughout. Example: AreaSize 300, 3 per line, ButtonSize 60
			// gives (300 - 150) / 3 - 30 = 20.
			int offset = (AreaSize - (AreaSize / (NbButtonsPerLine - 1))) / NbButtonsPerLine - ButtonSize/2;
			
			Vector3 posInst = transform.position;
			posInst.z = 5;
			
			GameObject btnInst = (GameObject) Instantiate(button, posInst, Quaternion.identity);
			// Y is negated so row 0 sits at the top. With the numbers above, row 0 gets y = 150 -
			// 60 - 20 = 70 and column 1 gets x = 20 - 150 + 100 = -30.
			btnInst.GetComponent<GUITexture>().pixelInset = new Rect(offset + -AreaSize/2 + pixelX, -(-AreaSize/2 + pixelY) - ButtonSize - offset, ButtonSize, ButtonSize);
			
			Rect pixel = btnInst.GetComponent<GUITexture>().GetScreenRect();
			float width = pixel.width * buttonHitboxScale;
			float height = pixel.height * buttonHitboxScale;
			pixel.Set(pixel.center.x - width/2f, pixel.center.y - height/2f, width, height);
			
			map.Add(new Vector2(xidx, yidx), btnInst);
		}
		
		isMatch = false;
		specialMode = false;
		specialModeAvailable = false;
		symbolFail = false;
		startPoint = Vector2.zero;
		currentSelected = new Vector2 (-1, -1);

		allSymbols = new Dictionary<string, List<List<Vector2>>> ();
		LoadSymbols ();
		// Must run after map, path and backgroundInst exist, since OnActive and Reset walk them;
		// the grid therefore starts hidden.
		OnActive (false);
	}
	
	// Update is called once per frame
	void Update () {

		if (!activeBool) {
						return;
				}
		// Ignores input until half a second after activation, so the touch that opened the grid
		// does not start a stroke.
		timer += Time.deltaTime;
		if (timer < 0.5f) {
			return;
		}

		Vector2 _mousePos = new Vector2 ();
		TouchPhase _phase = TouchPhase.Stationary;
		// Only the first touch is read, and frames with no touch are skipped entirely.
		if (inputs == InputTarget.ANDROID) {
			if(Input.touchCount <= 0)
				return;
			_mousePos = Input.GetTouch(0).position;
			_phase = Input.GetTouch(0).phase;
		} else if(inputs == InputTarget.WINDOWS) {
			
			_mousePos.x = Input.mousePosition.x;
			_mousePos.y = Input.mousePosition.y;
		}


		// Press is checked before held, so the frame a mouse button goes down starts a stroke
		// rather than extending one.
		if((inputs == InputTarget.WINDOWS && Input.GetMouseButtonDown(0)) || (inputs == InputTarget.ANDROID && _phase == TouchPhase.Began))
		{
			isMatch = false;

			foreach(KeyValuePair<Vector2, GameObject> entry in map){
				
				if(entry.Value.GetComponent<GUITexture>().HitTest(_mousePos, Camera.main)){

					// In special mode a press on any cell other than startPoint is ignored, and no
					// point is added.
					if(specialMode && startPoint != entry.Key){
						return;
					}
					specialModeAvailable = true;
					// A player press cancels any demonstration stroke currently being replayed.
					GetComponent<SymbolTutorialDrawerTutorial>().Stop();
					entry.Value.GetComponent<GUITexture>().color = Color.green;
					currentSelected = entry.Key;
					path.Add(currentSelected);

					if(Camera.main != null && Camera.main.GetComponent<LineDrawer>() != null){
						// Cell centres are divided by the screen size, so LineDrawer receives 0..1
						// coordinates.
						Camera.main.GetComponent<LineDrawer>().AddLine(new Vector3(entry.Value.GetComponent<GUITexture>().GetScreenRect().center.x / Screen.width, entry.Value.GetComponent<GUITexture>().GetScreenRect().center.y / Screen.height, 0.0f));
					}

					break;
				}
			}
		}
		else if((inputs == InputTarget.WINDOWS &&	Input.GetMouseButtonUp(0)) || (inputs == InputTarget.ANDROID &&  (_phase == TouchPhase.Canceled || _phase == TouchPhase.Ended)))
		{
			//fail cause no selected point
			if(currentSelected.x == -1){
				return;
			}
			isMatch = PathMatch();
			// On failure lastMatchingPath keeps its old value, which is null before any match and
			// empty after one, so LastSymbol is cleared too.
			LastSymbol = this.lastMatchingPath;
			
			if(isMatch){
				Debug.Log("Last Matching Symbol : " + lastMatchingPath);
				LastSymbol = this.lastMatchingPath;
				this.lastMatchingPath = string.Empty;
			}
			
			// Only a failed stroke is cleared here; a matched stroke keeps its path and green
			// buttons until Reset is called elsewhere.
			if(!isMatch){
				Reset();
			}
		}
		else if ((inputs == InputTarget.WINDOWS && Input.GetMouseButton(0)) || (inputs == InputTarget.ANDROID && _phase == TouchPhase.Moved)){
			
			// In special mode, dragging does nothing until a press on startPoint has been
			// accepted.
			if(specialMode && !specialModeAvailable){
				return;
			}

			// fail cause no first point
			if(currentSelected.x == -1){
				return;
			}

			foreach(KeyValuePair<Vector2, GameObject> entry in map){
				if(entry.Value.GetComponent<GUITexture>().HitTest(_mousePos, Camera.main)){
					// Staying on the current cell returns before SetTouch, so the trailing line is
					// not moved that frame.
					if(entry.Key == currentSelected){
						return;
					}

					entry.Value.GetComponent<GUITexture>().color = Color.green;
					path.Add(entry.Key);
					currentSelected = entry.Key;					

					if(Camera.main != null && Camera.main.GetComponent<LineDrawer>() != null){
						Camera.main.GetComponent<LineDrawer>().AddLine(new Vector3(entry.Value.GetComponent<GUITexture>().GetScreenRect().center.x / Screen.width, entry.Value.GetComponent<GUITexture>().GetScreenRect().center.y / Screen.height, 0.0f));
					}

					break;
				}
			}

			// Moves the loose end of the line to the finger each drag frame.
			if(Camera.main != null && Camera.main.GetComponent<LineDrawer>() != null){
				Camera.main.GetComponent<LineDrawer>().SetTouch(new Vector3(_mousePos.x / Screen.width, _mousePos.y / Screen.height, 0.0f));
			}
		}
	}

	/// <summary>
	/// Returns the grid to its idle state: empty path, white buttons, no selection and special mode
	/// off.
	/// </summary>
	public void Reset(){
		path.Clear();
		if(Camera.main != null && Camera.main.GetComponent<LineDrawer>() != null){
			Camera.main.GetComponent<LineDrawer>().Reset();
		}
		foreach(KeyValuePair<Vector2, GameObject> entry in map){
			entry.Value.GetComponent<GUITexture>().color = Color.white;
		}
		specialMode = false;
		isMatch = false;
		currentSelected = new Vector2 (-1, -1);
	}

	public void ActiveSpecialMatch(Vector2 start){
		specialMode = true;
		this.startPoint = start;
	}
	
	/// <summary>
	/// Requires the stroke to start at start and end at end, and to visit each special point
	/// exactly as many times as its value. Example: {(1,1): 2} passes only when (1,1) appears twice
	/// in the path.
	/// </summary>
	public bool PathMatching(Vector2 start, Vector2 end, Dictionary<Vector2,int> specialPoints){
		if(path.Count == 0){
			return false;
		}
		if(path[0] != start){
			return false;
		}
		if(path[path.Count-1] != end){
			return false;
		}
		
		Dictionary<Vector2, int> foundSpecialPoints = new Dictionary<Vector2, int>();
		foreach(Vector2 p in path){
			if(specialPoints.ContainsKey(p)){
				if(!foundSpecialPoints.ContainsKey(p)){
					foundSpecialPoints[p] = 1;
				}
				else{
					foundSpecialPoints[p] = foundSpecialPoints[p] + 1;
				}
			}
		}

		foreach(KeyValuePair<Vector2, int> entry in specialPoints){
			int foundCount;
			// An unvisited point yields 0, so an entry with value 0 forbids that cell.
			foundSpecialPoints.TryGetValue(entry.Key, out foundCount);
			if(foundCount != entry.Value){
				return false;
			}
		}
		
		return true;
	}

	public GameObject getButton(Vector2 point){
		return map [point];
	}
	
	/// <summary>
	/// Exact comparison: a variant matches only with the same length and the same cell at every
	/// index. The first hit in dictionary enumeration order sets lastMatchingPath.
	/// </summary>
	private bool PathMatch(){
		bool isMatching = true;
		foreach(KeyValuePair<string, List<List<Vector2>>> entry in allSymbols){
			foreach(List<Vector2> realPath in entry.Value){
				if(realPath.Count == path.Count){
					int i = 0;
					isMatching = true;
					foreach(Vector2 p in realPath){
						if(p != path[i]){
							isMatching = false;
						}
						i++;
					}
					if(isMatching){
						lastMatchingPath = entry.Key;
						return isMatching;
					}
				}
			}
			
		}
		return false;
	}

	private void LoadSymbols(){
		// Every asset found is cast to TextAsset, so the folder must hold only text files.
		Object[] files = Resources.LoadAll ("Shapes/");
		
		int i = 0;
		foreach(Object o in files){
			TextAsset s = (TextAsset)o;
			XmlDocument xml = new XmlDocument();
			// No external resources are resolved while parsing.
			xml.XmlResolver = null;
			xml.LoadXml(s.text);
			// The root element must be the document's first node, or this cast throws.
			XmlElement xmlpath = (XmlElement) xml.FirstChild;
			
			string name = xmlpath.GetAttribute("Name");
			XmlElement nodePath = (XmlElement) xmlpath.GetElementsByTagName("Path")[0];
			
			// Files sharing a Name attribute add alternative paths to the same symbol.
			if(!allSymbols.ContainsKey(name)){
				allSymbols[name] = new List<List<Vector2> >();
			}
			List<Vector2> currentPath = new List<Vector2>();
			foreach(XmlElement ele in nodePath.GetElementsByTagName("Coord")){				
				Vector2 v = new Vector2();
				v.x = float.Parse(ele.GetAttribute("CoordX"));
				v.y = float.Parse(ele.GetAttribute("CoordY"));
				
				currentPath.Add(v);
			}
			allSymbols[name].Add(currentPath);
			
			i++;
		}
	}
}
