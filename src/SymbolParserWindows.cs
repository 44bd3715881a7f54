/*
 * Builds a square grid of GUI buttons around this object and loads named symbol paths from the XML
 * text assets under Resources "Shapes/". While active, it follows the mouse or the first touch
 * across the buttons and records the cells it crosses into a path. On release, the path must equal
 * a loaded variant exactly, cell for cell and in order. A match sets LastSymbol and hands off to
 * SymbolTaskManager according to its Type; a miss sets the one-shot failure flag and clears the
 * stroke. OnActive shows or hides the grid, and Update ignores input for the first 0.25 s after
 * activation.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;
using System.IO;
using System;

public class SymbolParserWindows : MonoBehaviour {

	public enum InputTarget{WINDOWS,ANDROID};

	public GameObject background;
	public GameObject button;
	public int AreaSize;
	public int ButtonSize;
	public int NbButtonsPerLine;

	/// <summary>
	/// Set on a failed stroke and cleared the first time isSymbolFailed is read.
	/// </summary>
	public bool symbolFail = false;

	public float buttonHitboxScale = 1f;
	/// <summary>
	/// Grid cells keyed by (column, row), with row 0 at the top, mapped to their button objects.
	/// </summary>
	private Dictionary<Vector2, GameObject> map;
	private Vector2 currentSelected;
	private List<Vector2> path;
	/// <summary>
	/// Symbol name mapped to every path variant loaded under that name.
	/// </summary>
	private Dictionary<string, List<List<Vector2>>> allSymbols;

	/// <summary>
	/// After each release, this holds the matched symbol's name, or the value left over from the
	/// last match.
	/// </summary>
	public static string LastSymbol;

	private bool isMatch;
	public bool isMatching
	{
		get
		{
			return isMatch;
		}
	}

	public List<Vector2> Path
	{
		get
		{
			return path;
		}
	}

	public bool activeBool = false;

	public bool isSymbolFailed
	{
		get 
		{ 
			// Reading this returns true once and resets the flag in the same read, so a second
			// read returns false until the next failed stroke.
			if (symbolFail)
			{
				symbolFail = !symbolFail;
				return !symbolFail; 
			}
			else
			return symbolFail; 
		}
	}

	public InputTarget inputs;

	public GameObject backgroundInst;

	/// <summary>
	/// Shows or hides every button and the background, and starts or stops the looping sound. It
	/// always ends with Reset, so a special start set before this call is cleared.
	/// </summary>
	public void OnActive(bool val)

	{
		if(val)
		{
			if (AudioManager.sound)
			{
				AudioManager.PlaySound("Symbole_On");
				AudioManager.PlaySound("Symbole_Loop");
			}
			GameObject.Find("Bar_grp").GetComponent<CanvasGroup>().alpha = 0.2f;
		}
		else if (!val)
		{
			AudioManager.StopSound ("Symbole_Loop");
			GameObject.Find("Bar_grp").GetComponent<CanvasGroup>().alpha = 1f;
		}

		foreach(KeyValuePair<Vector2,GameObject> item in map)
		{
			item.Value.SetActive(val);
		}

		backgroundInst.SetActive(val);

		if (Camera.main != null)
		{
			Camera.main.GetComponent<LineDrawer>().Reset();
		}
		activeBool = val;
		Reset();
		// Update returns while timer is below 0.25, so activation gives a 0.25 s dead time before
		// the first press counts.
		timer = val ? 0f : 0.5f;
	}

	/// <summary>
	/// Returns only the first variant stored under the name, or null if no loaded symbol has that
	/// name.
	/// </summary>
	public List<Vector2> getSymbols(string name)
	{
		foreach (KeyValuePair<string, List<List<Vector2>>> item in allSymbols)
		{
			if (String.Compare(name, item.Key) == 0)
			{
				return item.Value[0];
			}
		}

		return null;
	}

	/// <summary>
	/// Throws if the coordinate is not a grid cell, because it indexes the dictionary directly.
	/// </summary>
	public Rect getRect(Vector2 coord)
	{
		return map[coord].GetComponent<GUITexture>().GetScreenRect();
	}

	public void SetMode()
	{
		if(GetComponent<SymbolTaskManager>().Type == (int)SymbolTaskType.COMB_LVL2)
		{
			Debug.Log("type = 2");
			GetComponent<CombGen>().GenerateSym_1();
		}
		if(GetComponent<SymbolTaskManager>().Type == (int)SymbolTaskType.PUZZLE)
		{
			Debug.Log("type = 3");
			GetComponent<PuzzleManager>().PuzzleChoose();
		}
	}

	void Start()
	{
		GameObject backgroundinst = Instantiate(background, transform.position, transform.rotation) as GameObject;
		if(backgroundinst.GetComponent<GUITexture>()!= null)
		{
			backgroundinst.GetComponent<GUITexture>().pixelInset = new Rect(-AreaSize/2f,-AreaSize/2f,AreaSize,AreaSize);
		}
		backgroundInst = backgroundinst;
		map = new Dictionary<Vector2, GameObject>();
		path = new List<Vector2>();
		currentSelected = new Vector2();

		for(int i = 0; i < NbButtonsPerLine*NbButtonsPerLine; ++i)
		{

			int x = i % NbButtonsPerLine;
			int y = i / NbButtonsPerLine;

			int xOffset = x * (AreaSize/NbButtonsPerLine);
			int yOffset = y * (AreaSize/NbButtonsPerLine);

			// NbButtonsPerLine must be at least 2 because this divides by NbButtonsPerLine-1. With
			// AreaSize 300, 3 per line and ButtonSize 60: buffer = (300-150)/3-30 = 20, so the x
			// insets are -130, -30 and 70, which centres the buttons at -100, 0 and 100.
			int buffer = (((AreaSize - AreaSize/(NbButtonsPerLine-1))/NbButtonsPerLine)-ButtonSize/2);

			Vector3 buttonPos = transform.position;
			buttonPos.z = 5.0f;

			GameObject obj = Instantiate(button,buttonPos, Quaternion.identity) as GameObject;

			// The y inset is flipped, so y=0 lands at the top. In the same example the rows sit at
			// 70, -30 and -130.
			obj.GetComponent<GUITexture>().pixelInset = new Rect(
				buffer+(-AreaSize/2+xOffset),
				-(-AreaSize/2+yOffset)-ButtonSize-buffer,
				ButtonSize,ButtonSize);


			Rect r = obj.GetComponent<GUITexture>().GetScreenRect();
			float scaledWidth = r.width * buttonHitboxScale;
			float scaledHeight = r.height * buttonHitboxScale;
			r.Set(r.center.x - scaledWidth/2, r.center.y - scaledHeight/2, scaledWidth, scaledHeight);
			
			map.Add(new Vector2(x,y),obj);
		}
		
		isMatch = false;	
		specialMode = false;

		specialModeAvailable = false;
		symbolFail = false;
		startPoint = Vector2.zero;

		// (-1,-1) marks that no stroke has started on a button, and the release and drag branches
		// check for it.
		currentSelected = new Vector2 (-1, -1);
		allSymbols = new Dictionary<string, List<List<Vector2>>> ();

		LoadSymbols ();
	}

	public float timer = 0.0f;
	public int compteur = 0;

	void Update()
	{
		if (!activeBool)
			return;

		// Input is read only once the post-activation delay has passed.
		timer += Time.deltaTime;
		if (timer < 0.25)
			return;

		Vector2 mousePos = new Vector2();
		TouchPhase tp = TouchPhase.Stationary;

		if (inputs == InputTarget.ANDROID)
		{
			if (Input.touchCount <= 0)
				return;

			mousePos = Input.GetTouch(0).position;
			tp = Input.GetTouch(0).phase;
		}
		else if (inputs == InputTarget.WINDOWS)
		{
			mousePos.x = Input.mousePosition.x;
			mousePos.y = Input.mousePosition.y;
		}

		// Press: clears the previous result and selects the first button under the pointer. Path
		// is appended to, not cleared, so it starts empty only if Reset ran since the last stroke.
		if ((inputs == InputTarget.WINDOWS && Input.GetMouseButtonDown(0))
		     || (inputs == InputTarget.ANDROID && tp == TouchPhase.Began))
		{
			isMatch = false;
			foreach(KeyValuePair<Vector2,GameObject> item in map)
			{
				if(item.Value.GetComponent<GUITexture>().HitTest(mousePos, Camera.main))
				{
					// In special mode, a press on any cell other than startPoint is ignored
					// entirely.
					if(specialMode && startPoint != item.Key)
					{
						return ;
					}
					specialModeAvailable = true;
					GetComponent<SymbolTutorialDrawer>().Stop();
					item.Value.GetComponent<GUITexture>().color = Color.green;
					currentSelected = item.Key;
					path.Add(currentSelected);

					if(Camera.main != null && Camera.main.GetComponent<LineDrawer>() != null)
					{
						Camera.main.GetComponent<LineDrawer>().AddLine(
							new Vector3(item.Value.GetComponent<GUITexture>().GetScreenRect().center.x / Screen.width,
						    item.Value.GetComponent<GUITexture>().GetScreenRect().center.y / Screen.height,0));
					}
					break;
				}
			}
		}
		else if((inputs == InputTarget.WINDOWS && Input.GetMouseButtonUp(0))
		        || (inputs == InputTarget.ANDROID && (tp == TouchPhase.Ended || tp == TouchPhase.Canceled)))
		{
			// Release: nothing happens unless the press started on a button.
			if(currentSelected.x == -1)
				return;
			
			isMatch = PathMatch();
			LastSymbol = lastMatchingPath;

			if(isMatch)
			{
				LastSymbol = lastMatchingPath;
				// Clearing this means a later non-matching release sets LastSymbol to empty rather
				// than repeating this name.
				lastMatchingPath = string.Empty;
				// COMB returns without Reset, so the path and the green buttons stay until
				// something else resets them.
				if(GetComponent<SymbolTaskManager>().Type == (int)SymbolTaskType.COMB)	
				{
					GetComponent<SymbolTaskManager>().Oasis();
					return;
				}
				else if(GetComponent<SymbolTaskManager>().Type == (int)SymbolTaskType.COMB_LVL2)
				{
					GetComponent<SymbolTaskManager>().Etranger();
					Reset();
					return;
				}
			}

			if(GetComponent<SymbolTaskManager>().Type == (int)SymbolTaskType.PUZZLE)
			{
					// PuzzleResolve sets Type back to 0, so LastType tells the bar that the failure
					// flagged below belongs to the puzzle, which has already counted it.
					GetComponent<SymbolTaskManager>().LastType = (int)SymbolTaskType.PUZZLE;
					GetComponent<PuzzleManager>().PuzzleResolve();
			}

			// After PuzzleResolve, Type is no longer PUZZLE, so a puzzle miss also reaches this
			// failure branch.
			if(GetComponent<SymbolTaskManager>().Type != (int)SymbolTaskType.PUZZLE && isMatch == false)
			{
				symbolFail = true;
				GetComponent<SymbolTaskManager>().WipeComb();
				Reset ();
			}

		}
		else if((inputs == InputTarget.WINDOWS  && Input.GetMouseButton(0))
		        || (inputs == InputTarget.ANDROID && tp == TouchPhase.Moved))
		{
			// Special mode ignores dragging until a press has landed on the required start cell.
			if(specialMode && !specialModeAvailable)
				return;

			if(currentSelected.x == -1)
				return;
			
			foreach(var item in map)
			{
				if(item.Value.GetComponent<GUITexture>().HitTest(mousePos, Camera.main))
				{
					// Staying on the current cell leaves Update early, so SetTouch below runs only
					// in frames where the pointer is off the last selected cell. Any other cell is
					// appended, with no adjacency check, and revisits are allowed.
					if(item.Key == currentSelected)
					{
						return;
					}

					item.Value.GetComponent<GUITexture>().color = Color.green;
					path.Add(item.Key);
					currentSelected = item.Key;

					if(Camera.main != null && Camera.main.GetComponent<LineDrawer>() != null)
					{
						Camera.main.GetComponent<LineDrawer>().AddLine(new Vector3(item.Value.GetComponent<GUITexture>().GetScreenRect().center.x / Screen.width,
						                                                           item.Value.GetComponent<GUITexture>().GetScreenRect().center.y / Screen.height,0));

					}
					break;
				}
			}
		
			if(Camera.main != null && Camera.main.GetComponent<LineDrawer>() != null)
			{
				// The line drawer takes screen positions normalised to 0–1 by the screen size.
				Camera.main.GetComponent<LineDrawer>().SetTouch(new Vector3(mousePos.x/Screen.width,mousePos.y/Screen.height,0));
			}
		}
	}
	
	
	/// <summary>
	/// Clears the stroke, the line and the highlights, and turns special mode off. It leaves
	/// specialModeAvailable unchanged.
	/// </summary>
	public void Reset()
	{
		path.Clear ();
		if(Camera.main != null && Camera.main.GetComponent<LineDrawer>() != null)
		{
			Camera.main.GetComponent<LineDrawer>().Reset();
		}
		
		foreach (var item in map)
		{
			item.Value.GetComponent<GUITexture>().color = Color.white;
		}
		
		specialMode = false;
		isMatch = false;
		currentSelected = new Vector2 (-1, -1);
	}

	Vector2 startPoint;

	/// <summary>
	/// Takes effect only until the next Reset, which turns specialMode off again.
	/// </summary>
	public void ActiveSpecialMatch(Vector2 start)
	{
		specialMode = true;
		startPoint = start; 
	}

	bool specialMode = false;

	bool specialModeAvailable = false;

	/// <summary>
	/// Needs a non-empty path, because it indexes path[0]. The path must start at start, end at
	/// end, and visit each special point exactly its given number of times; other cells are
	/// ignored. For example, with {(1,1):2}, the path (0,0),(1,1),(2,1),(1,1),(2,2) gives a count
	/// of 2 and passes.
	/// </summary>
	public bool PathMatching(Vector2 start, Vector2 end, Dictionary<Vector2, int>specialPoints)
	{
		if(path[0] != start)
			return false;
		if(path[path.Count-1] != end)
			return false;
		
		Dictionary<Vector2, int> testDic = new Dictionary<Vector2, int>();
		
		foreach(Vector2 item in path)
		{
			if(specialPoints.ContainsKey(item))
			{
				if(testDic.ContainsKey(item) == false)
					testDic[item] = 1;
				else
					testDic[item] = testDic[item]+1;
			}
		}
		
		// A special point never visited has no entry in testDic, and that fails the check too.
		foreach(KeyValuePair<Vector2, int> item in specialPoints)
		{
			if(!testDic.ContainsKey(item.Key) || testDic[item.Key] != item.Value)
			{
				return false;
			}
		}
		
		return true;
	}

	public GameObject getButton(Vector2 point)
	{
		return map [point];
	}

	string lastMatchingPath;

	/// <summary>
	/// Returns on the first variant of equal length whose cells all equal the path's cells in
	/// order. That variant is found in dictionary enumeration order, and its name is stored in
	/// lastMatchingPath.
	/// </summary>
	bool PathMatch()
	{
		bool ret = true;

		foreach(KeyValuePair<string, List<List<Vector2>>> kvp in allSymbols)
		{

			foreach(List<Vector2> item in kvp.Value)
			{
				if(item.Count != path.Count)
					continue;

				int i = 0;
				ret = true;
				foreach(Vector2 p in item)
				{
					if(p != path[i]){
						ret = false;
					}
					i++;
				}

				if(ret == true)
				{
					lastMatchingPath = kvp.Key;
					return ret;
				}

			}

		}

		return false;
	}

	/// <summary>
	/// Each asset must be a TextAsset whose first node is the root element. The root carries a Name
	/// attribute and a Path child holding Coord elements with CoordX and CoordY. Files sharing a
	/// Name become extra variants of one symbol.
	/// </summary>
	void LoadSymbols()
	{
		UnityEngine.Object[] textAssets = Resources.LoadAll ("Shapes/");
		int id = 0;

		XmlDocument doc = new XmlDocument ();

		foreach(UnityEngine.Object o in textAssets)
		{
			TextAsset txt = (TextAsset)o;
			doc.LoadXml(txt.text);

			XmlElement root = (XmlElement)doc.FirstChild;

			string symbolName = root.GetAttribute("Name");

			XmlElement path = (XmlElement)root.GetElementsByTagName("Path")[0];

			// A symbol list is created only the first time its name appears.
			if( allSymbols.ContainsKey(symbolName) == false)
				allSymbols[symbolName] = new List<List<Vector2>>();
			
			List<Vector2> symbol = new List<Vector2>();
			foreach(XmlElement coord in path.GetElementsByTagName ("Coord"))
			{	
				Vector2 sub;
				sub.x = float.Parse(coord.GetAttribute("CoordX"));
				sub.y = float.Parse(coord.GetAttribute("CoordY"));
				symbol.Add(sub);
			}

			allSymbols[symbolName].Add(symbol);
			id++;
		}
	}
}
