/*
 * Authoring tool that lays out the same button grid, records a mouse drag across it, and saves
 * that path as a named XML file. Update appends the cells under the pointer to the path and
 * colours them red. OnGUI supplies the name field and the Save and Clear buttons. The saved format
 * (a Symbols root with a Name attribute and a Path of Coord elements) is the one
 * SymbolParserWindows.LoadSymbols reads.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;
using System.IO;

public class SymbolSaver : MonoBehaviour {
	

	public GameObject background;
	public GameObject button;
	public int AreaSize;
	public int ButtonSize;
	public int NbButtonsPerLine;

	private Dictionary<Vector2, GameObject> map;
	private Vector2 currentSelected;
	private List<Vector2> path;
	private string symbolName;


	void Start()
	{
		GameObject backgroundinst = Instantiate(background, transform.position, transform.rotation) as GameObject;
		if(backgroundinst.GetComponent<GUITexture>()!= null)
		{
			backgroundinst.GetComponent<GUITexture>().pixelInset = new Rect(-AreaSize/2,-AreaSize/2,AreaSize,AreaSize);
		}
		
		map = new Dictionary<Vector2, GameObject>();
		path = new List<Vector2>();
		currentSelected = new Vector2();
		
		for(int i = 0; i < NbButtonsPerLine*NbButtonsPerLine; ++i)
		{
			
			int x = i % NbButtonsPerLine;
			int y = i / NbButtonsPerLine;
			
			int xOffset = x * (AreaSize/NbButtonsPerLine);
			int yOffset = y * (AreaSize/NbButtonsPerLine);
			
			// Same layout formula as the parser; NbButtonsPerLine must be at least 2.
			int buffer = (((AreaSize - AreaSize/(NbButtonsPerLine-1))/NbButtonsPerLine)-ButtonSize/2);
			
			Vector3 buttonPos = transform.position;
			buttonPos.z = 10.0f;
			
			GameObject obj = Instantiate(button,buttonPos, Quaternion.identity) as GameObject;
			obj.GetComponent<GUITexture>().pixelInset = new Rect(
				buffer+(-AreaSize/2+xOffset),
				-(-AreaSize/2+yOffset)-ButtonSize-buffer,
				ButtonSize,ButtonSize);
			
			map.Add(new Vector2(x,y),obj);
		}

		symbolName = string.Empty;
	}
	
	/// <summary>
	/// Mouse only. The phase starts as Ended, becomes Moved while the button is held, and becomes
	/// Began on the press frame, because that check runs last.
	/// </summary>
	void Update()
	{
		Vector2 mousePos = Input.mousePosition;
		TouchPhase tp = TouchPhase.Ended;
		
		if(Input.GetMouseButton(0))
		{
			tp = TouchPhase.Moved;
		}

		if(Input.GetMouseButtonDown(0))
		{
			tp = TouchPhase.Began;
		}


		if(tp == TouchPhase.Began)
		{
			// There is no break here, so every button under the pointer on the press frame is
			// added.
			foreach(KeyValuePair<Vector2,GameObject> item in map)
			{
				if(item.Value.GetComponent<GUITexture>().HitTest(mousePos, Camera.main))
				{
					item.Value.GetComponent<GUITexture>().color = Color.red;
					currentSelected = item.Key;
					path.Add(currentSelected);
				}
			}
		}
		else if(tp == TouchPhase.Moved)
		{

			foreach(var item in map)
			{
				if(item.Value.GetComponent<GUITexture>().HitTest(mousePos, Camera.main))
				{
					// Staying on the same cell leaves Update early. Any other hit cell is
					// appended, with no adjacency check.
					if(item.Key == currentSelected)
					{

						return;
					}

					item.Value.GetComponent<GUITexture>().color = Color.red;
					path.Add(item.Key);
					currentSelected = item.Key;
				}
			}
		}
	}
	
	
	/// <summary>
	/// The recorder's controls: the symbol's name, Save and Clear.
	/// </summary>
	void OnGUI()
	{
		symbolName = GUI.TextField(new Rect(10, 10, 200, 30), symbolName);
		if(GUI.Button(new Rect(10, 50, 95, 30), "Save"))
		{
			SavePath();
		}
		if(GUI.Button(new Rect(115, 50, 95, 30), "Clear"))
		{
			Clear();
		}
	}

	/// <summary>
	/// Clears the path and the colours only. currentSelected keeps the last cell.
	/// </summary>
	void Clear()
	{
		path.Clear ();
		
		foreach (var item in map)
		{
			item.Value.GetComponent<GUITexture>().color = Color.white;
		}
	}

	/// <summary>
	/// Writes the current path without clearing it, so Save can be repeated. The name field becomes
	/// the file name.
	/// </summary>
	void SavePath()
	{
		XmlDocument doc = new XmlDocument ();
		XmlElement root = (XmlElement)doc.AppendChild(doc.CreateElement("Symbols"));
		root.SetAttribute ("Name", symbolName);
		XmlElement xmlPath = (XmlElement)root.AppendChild (doc.CreateElement("Path"));
		
		foreach(Vector2 item in path)
		{
			XmlElement xmlItem = (XmlElement)xmlPath.AppendChild(doc.CreateElement("Coord"));
			xmlItem.SetAttribute ("CoordX", item.x.ToString ());
			xmlItem.SetAttribute ("CoordY", item.y.ToString());
		}
		
		// The file goes directly into the project's Resources folder. An empty name gives a file
		// named ".xml".
		doc.Save(Application.dataPath + Path.DirectorySeparatorChar + "Resources" + Path.DirectorySeparatorChar + symbolName + ".xml");
	}
}
