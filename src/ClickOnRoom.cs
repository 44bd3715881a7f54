/*
 * Switches what is shown for the current room. GoToRoom hides every monster from the six Spawning
 * lists, then shows the chosen room's monsters, token and iso renderer and switches ambient audio.
 * Start caches scene objects by name into static fields, and GoToRoom relies on them. Update
 * shrinks the map toward the minimap spot once. OnMouseDown jumps the CameraSlider straight to a
 * clicked room.
 */
using UnityEngine;

public class ClickOnRoom : MonoBehaviour {

	public GameObject[] meublesRoom1;
	public GameObject[] meublesRoom2;
	public GameObject[] meublesRoom3;
	public GameObject[] meublesRoom4;
	public GameObject[] meublesRoom5;
	public GameObject[] meublesRoom6;

	public static int meubleActivated;

	public static GameObject room1ISO;
	public static GameObject room2ISO;
	public static GameObject room3ISO;
	public static GameObject room4ISO;
	public static GameObject room5ISO;
	public static GameObject room6ISO;

	public static GameObject TokenRoom1;
	public static GameObject TokenRoom2;
	public static GameObject TokenRoom3;
	public static GameObject TokenRoom4;
	public static GameObject TokenRoom5;
	public static GameObject TokenRoom6;

	public static CanvasGroup Token1;
	public static CanvasGroup Token2;
	public static CanvasGroup Token3;
	public static CanvasGroup Token4;
	public static CanvasGroup Token5;
	public static CanvasGroup Token6;

	public GameObject wall1;
	public GameObject wall2;
	public GameObject[] walls;

	public GameObject Map;
	public GameObject minimapPlacement;
	public GameObject mapPlacement;

	/// <summary>
	/// Distance, in world units, at which the map animation stops short of targetMinimap.
	/// </summary>
	public static float stopDistance = 100f;
	public static float stopDistanceBack = 1f;
	/// <summary>
	/// Lerp fraction per second: each frame the map covers Time.deltaTime × 0.2 of its remaining
	/// gap, about 0.33% at 60 fps, so it slows as it nears the target.
	/// </summary>
	public static float speed = 0.2f;
	public Vector3 scale;
	public Vector3 scaleBack;
	public static bool mapOn = true;
	public static bool scaling = true;
	public static bool scalingBack = true;
	public Quaternion rotationIsoCamera;
	public Quaternion rotationIso;
	public Vector3 targetMinimap;
	public Vector3 targetMap;

	public static GameObject SpawnController;
	public static Spawning spawning;

	public SpectreEnter spectreEnter;
	public GameObject[] pointsEx;

	/// <summary>
	/// When true, the next Update shows room 0 and clears the flag, so it fires once.
	/// </summary>
	public bool GameStart;

	void Start () 
	{
		// Re-arms the map animation each time this component starts.
		scaling = true;

		pointsEx = GameObject.FindGameObjectsWithTag ("pointsEx");
		SpawnController = GameObject.Find("SpawnController");
		// Every GoToRoom call walks this Spawning's six monster lists, so the SpawnController
		// object must exist at start.
		spawning = SpawnController.GetComponent<Spawning> ();

		scale = new Vector3 (0.1f, 0.1f, 0.1f);
		scaleBack = new Vector3 (1.72f, 1.71f, 1f);

		// Target points are copied once here; moving the placement objects later does not move the
		// map's targets.
		targetMinimap = new Vector3(minimapPlacement.transform.position.x, minimapPlacement.transform.position.y, minimapPlacement.transform.position.z);
		targetMap = new Vector3(mapPlacement.transform.position.x, mapPlacement.transform.position.y, mapPlacement.transform.position.z);


		// Looked up by exact name; a missing object leaves its field null, which the matching
		// GoToRoom branch dereferences.
		room1ISO = GameObject.Find("room1ISO");
		room2ISO = GameObject.Find("room2ISO");
		room3ISO = GameObject.Find("room3ISO");
		room4ISO = GameObject.Find("room4ISO");
		room5ISO = GameObject.Find("room5ISO");

		room6ISO = GameObject.Find("room6ISO");

		walls = GameObject.FindGameObjectsWithTag("Wall");

		TokenRoom1 = GameObject.Find("TokenRoom1");
		TokenRoom2 = GameObject.Find("TokenRoom2");
		TokenRoom3 = GameObject.Find("TokenRoom3");
		TokenRoom4 = GameObject.Find("TokenRoom4");
		TokenRoom5 = GameObject.Find("TokenRoom5");
		TokenRoom6 = GameObject.Find("TokenRoom6");

		// Each token's visibility is driven through its CanvasGroup alpha alone.
		Token1 = TokenRoom1.GetComponent<CanvasGroup>();
		Token2 = TokenRoom2.GetComponent<CanvasGroup>();
		Token3 = TokenRoom3.GetComponent<CanvasGroup>();
		Token4 = TokenRoom4.GetComponent<CanvasGroup>();
		Token5 = TokenRoom5.GetComponent<CanvasGroup>();
		Token6 = TokenRoom6.GetComponent<CanvasGroup>();

		// Only room 1's token starts visible, matching the camera starting at cameras[0].
		Token1.alpha = 1;
		Token2.alpha = 0;
		Token3.alpha = 0;
		Token4.alpha = 0;
		Token5.alpha = 0;
		Token6.alpha = 0;
	}

	void Update()
	{
		if (GameStart)
		{
			GoToRoom(0); 
			GameStart = false;
		}

		if (scaling)
		{
			// Both lerps use the same fraction, so scale and position converge together; scaling
			// stays true until the distance test passes.
			Map.transform.localScale = Vector3.Lerp(Map.transform.localScale, scale, Time.deltaTime * speed);
			Map.transform.position = Vector3.Lerp(Map.transform.position, targetMinimap, Time.deltaTime * speed);
			
			
			if (Vector3.Distance(Map.transform.position, targetMinimap) < stopDistance)
			{
				// After this the map stays put; nothing in this class turns scaling back on except
				// Start.
				scaling = false;
				mapOn = false;
			}
		}
	}

	/// <summary>
	/// Unlike Unity's parameterless mouse message, this takes a room index, so it runs only when
	/// called with one. It writes CameraSlider's animation fields directly, skipping the row checks
	/// in its Next and Swap methods, so any index valid for cameras is accepted.
	/// </summary>
	public void OnMouseDown(int room)
	{
		GoToRoom(room);
		// Resetting timer and origin restarts CameraSlider's lerp from wherever the camera is now,
		// even mid-move.
		GameObject.Find("CameraSlider").GetComponent<CameraSlider>().timer = 0f;
		GameObject.Find("CameraSlider").GetComponent<CameraSlider>().origin = Camera.main.transform.position;
		GameObject.Find("CameraSlider").GetComponent<CameraSlider>().inAnim = true;
		GameObject.Find("CameraSlider").GetComponent<CameraSlider>().target = GameObject.Find("CameraSlider").GetComponent<CameraSlider>().cameras[room].transform.position;
		// Synced so later arrow keys or swipes continue from the clicked room.
		GameObject.Find("CameraSlider").GetComponent<CameraSlider>().currentIndex = room;
	}
	
	/// <summary>
	/// Index 0–5 selects MonsterList, SpectreEnter point, token and room ISO number index + 1; any
	/// other value only hides everything.
	/// </summary>
	public void GoToRoom(int index){
		// Stops every room ambience and both monster cues before the chosen room's sounds start,
		// so only one room is heard; all audio is skipped when AudioManager.sound is false.
		if(AudioManager.sound){
			AudioManager.PlaySound("Switch_Room");
			AudioManager.StopSound("Cave");
			AudioManager.StopSound("Chambre");
			AudioManager.StopSound("Cuisine");
			AudioManager.StopSound("Salledebain");
			AudioManager.StopSound("Salon_Rdm");
			AudioManager.StopSound("Salon_Loop");
			AudioManager.StopSound("Oasis");
			AudioManager.StopSound("Stranger");
		}

		// All tokens are cleared first, so at most one is lit after the switch.
		Token1.alpha = 0f;
		Token2.alpha = 0f;
		Token3.alpha = 0f;
		Token4.alpha = 0f;
		Token5.alpha = 0f;
		Token6.alpha = 0f;

		// Hides monsters in all six lists, not just the previous room's, since GoToRoom does not
		// track which room was shown.
		foreach (GameObject child in spawning.MonsterList1)
		{
			// Only the MOP and MEP tags are handled; any other object in a list is left as it is.
			if(child.tag == "MOP")
			{
				child.GetComponentInChildren<MonsterOasisIA>().MESH.SetActive(false);
				// Oasis monsters need both the MESH object and the child's Renderer switched;
				// stranger monsters only their MESH.
				child.GetComponentInChildren<MonsterOasisIA>().child.GetComponent<Renderer>().enabled = false;
				
			}
			else if(child.tag == "MEP")
			{
				child.GetComponentInChildren<MonsterEtrangerIA>().MESH.SetActive(false);
			}
		}
		
		foreach (GameObject child in spawning.MonsterList2)
		{
			if(child.tag == "MOP")
			{
				child.GetComponentInChildren<MonsterOasisIA>().MESH.SetActive(false);
				child.GetComponentInChildren<MonsterOasisIA>().child.GetComponent<Renderer>().enabled = false;
			}
			else if(child.tag == "MEP")
			{
				child.GetComponentInChildren<MonsterEtrangerIA>().MESH.SetActive(false);
			}
		}
		
		foreach (GameObject child in spawning.MonsterList3)
		{
			if(child.tag == "MOP")
			{
				child.GetComponentInChildren<MonsterOasisIA>().MESH.SetActive(false);
				child.GetComponentInChildren<MonsterOasisIA>().child.GetComponent<Renderer>().enabled = false;
			}
			else if(child.tag == "MEP")
			{
				child.GetComponentInChildren<MonsterEtrangerIA>().MESH.SetActive(false);
			}
		}
		
		foreach (GameObject child in spawning.MonsterList4)
		{
			if(child.tag == "MOP")
			{
				child.GetComponentInChildren<MonsterOasisIA>().MESH.SetActive(false);
				child.GetComponentInChildren<MonsterOasisIA>().child.GetComponent<Renderer>().enabled = false;
			}
			else if(child.tag == "MEP")
			{
				child.GetComponentInChildren<MonsterEtrangerIA>().MESH.SetActive(false);
			}
		}
		
		foreach (GameObject child in spawning.MonsterList5)
		{
			if(child.tag == "MOP")
			{
				child.GetComponentInChildren<MonsterOasisIA>().MESH.SetActive(false);
				child.GetComponentInChildren<MonsterOasisIA>().child.GetComponent<Renderer>().enabled = false;
			}
			else if(child.tag == "MEP")
			{
				child.GetComponentInChildren<MonsterEtrangerIA>().MESH.SetActive(false);
			}
		}
		
		foreach (GameObject child in spawning.MonsterList6)
		{
			if(child.tag == "MOP")
			{
				child.GetComponentInChildren<MonsterOasisIA>().MESH.SetActive(false);
				child.GetComponentInChildren<MonsterOasisIA>().child.GetComponent<Renderer>().enabled = false;
			}
			else if(child.tag == "MEP")
			{
				child.GetComponentInChildren<MonsterEtrangerIA>().MESH.SetActive(false);
			}
		}

		// Each branch below follows the same pattern for its own room; only the sound names
		// differ, and index 4 plays no room ambience.
		if (index == 0)
		{
			if(AudioManager.sound){
			AudioManager.PlaySound("Cave");
			}

			// Sets this room's SpectreEnter point to alpha 0 while its token is shown.
			SpectreEnter.Point1.alpha = 0f;
			Token1.alpha = 100f;

			// Only this room's iso renderer is changed; renderers enabled on earlier visits are
			// left as they are.
			room1ISO.renderer.enabled = true;
			
			foreach (GameObject child in spawning.MonsterList1)
			{
				if(child.tag == "MOP")
				{
					child.GetComponentInChildren<MonsterOasisIA>().MESH.SetActive(true);
					child.GetComponentInChildren<MonsterOasisIA>().child.GetComponent<Renderer>().enabled = true;
					// Plays once per matching monster, so two oasis monsters trigger the cue
					// twice.
					if(AudioManager.sound){
						AudioManager.PlaySound("Oasis");
						}
				}
				else if(child.tag == "MEP")
				{
					child.GetComponentInChildren<MonsterEtrangerIA>().MESH.SetActive(true);
					if(AudioManager.sound){
						AudioManager.PlaySound("Stranger");
					}
				}
			}
		}
		else if (index == 1)
		{
			if(AudioManager.sound){
			AudioManager.PlaySound("Cuisine");
			}

			SpectreEnter.Point2.alpha = 0f;
			Token2.alpha = 100f;

			room2ISO.renderer.enabled = true;
			
			foreach (GameObject child in spawning.MonsterList2)
			{
				if(child.tag == "MOP")
				{
					child.GetComponentInChildren<MonsterOasisIA>().MESH.SetActive(true);
					child.GetComponentInChildren<MonsterOasisIA>().child.GetComponent<Renderer>().enabled = true;
					if(AudioManager.sound){
						AudioManager.PlaySound("Oasis");
					}
				}
				else if(child.tag == "MEP")
				{
					child.GetComponentInChildren<MonsterEtrangerIA>().MESH.SetActive(true);
					if(AudioManager.sound){
						AudioManager.PlaySound("Stranger");
					}
				}
			}
		}
		else if (index == 2)
		{
			if(AudioManager.sound){
				AudioManager.PlaySound("Salon_Rdm");
				// Room index 2 starts two cues, and the next GoToRoom stops both.
				AudioManager.PlaySound("Salon_Loop");
			}

			SpectreEnter.Point3.alpha = 0f;
			Token3.alpha = 100f;

			room3ISO.renderer.enabled = true;
			
			foreach (GameObject child in spawning.MonsterList3)
			{
				if(child.tag == "MOP")
				{
					child.GetComponentInChildren<MonsterOasisIA>().MESH.SetActive(true);
					child.GetComponentInChildren<MonsterOasisIA>().child.GetComponent<Renderer>().enabled = true;
					if(AudioManager.sound){
						AudioManager.PlaySound("Oasis");
					}
				}
				else if(child.tag == "MEP")
				{
					child.GetComponentInChildren<MonsterEtrangerIA>().MESH.SetActive(true);
					if(AudioManager.sound){
						AudioManager.PlaySound("Stranger");
					}
				}
			}
		}
		else if (index == 3)
		{
			if(AudioManager.sound){
			AudioManager.PlaySound("Chambre");
			}

			SpectreEnter.Point4.alpha = 0f;
			Token4.alpha = 100f;

			room4ISO.renderer.enabled = true;
			
			foreach (GameObject child in spawning.MonsterList4)
			{
				if(child.tag == "MOP")
				{
					child.GetComponentInChildren<MonsterOasisIA>().MESH.SetActive(true);
					child.GetComponentInChildren<MonsterOasisIA>().child.GetComponent<Renderer>().enabled = true;
					if(AudioManager.sound){
						AudioManager.PlaySound("Oasis");
					}
				}
				else if(child.tag == "MEP")
				{
					child.GetComponentInChildren<MonsterEtrangerIA>().MESH.SetActive(true);
					if(AudioManager.sound){
						AudioManager.PlaySound("Stranger");
					}
				}
			}
		}
		else if (index == 4)
		{
			// No ambience for index 4, though the next switch still stops every room sound.
			SpectreEnter.Point5.alpha = 0f;
			Token5.alpha = 100f;

			room5ISO.renderer.enabled = true;
			
			foreach (GameObject child in spawning.MonsterList5)
			{
				if(child.tag == "MOP")
				{
					child.GetComponentInChildren<MonsterOasisIA>().MESH.SetActive(true);
					child.GetComponentInChildren<MonsterOasisIA>().child.GetComponent<Renderer>().enabled = true;
					if(AudioManager.sound){
						AudioManager.PlaySound("Oasis");
					}
				}
				else if(child.tag == "MEP")
				{
					child.GetComponentInChildren<MonsterEtrangerIA>().MESH.SetActive(true);
					if(AudioManager.sound){
						AudioManager.PlaySound("Stranger");
					}
				}
			}
		}
		else if (index == 5)
		{
			if(AudioManager.sound){
			AudioManager.PlaySound("Salledebain");
			}

			SpectreEnter.Point6.alpha = 0f;
			Token6.alpha = 100f;

			room6ISO.renderer.enabled = true;
			
			foreach (GameObject child in spawning.MonsterList6)
			{
				if(child.tag == "MOP")
				{
					child.GetComponentInChildren<MonsterOasisIA>().MESH.SetActive(true);
					child.GetComponentInChildren<MonsterOasisIA>().child.GetComponent<Renderer>().enabled = true;
					if(AudioManager.sound){
						AudioManager.PlaySound("Oasis");
					}
				}
				else if(child.tag == "MEP")
				{
					child.GetComponentInChildren<MonsterEtrangerIA>().MESH.SetActive(true);
					if(AudioManager.sound){
						AudioManager.PlaySound("Stranger");
					}
				}
			}
		}
	}
}
