/*
 * Fills six rooms with monsters and adds more over time. Start looks up four spawn points per room
 * by name, places a fixed set of starting monsters and schedules repeating calls for the foreign
 * monster and the spectre. Update turns the public counters MonstreOasisActifs and
 * MonstreOasisActifsEtEtranger into extra spawns. Each spawned object is added to the list of its
 * room. Both spawn paths do nothing while an object named CodeBackground(Clone) exists.
 */
using UnityEngine;
using System.Collections.Generic;

public class Spawning : MonoBehaviour {

	/*Variable Tableau de Spawner*/
	private GameObject Spawner1Room1;
	/// <summary>
	/// Each room has four spawn points, found by name in Start. A name that is not found leaves the
	/// field null, and the first spawn that reads its transform throws.
	/// </summary>
	private GameObject Spawner2Room1;
	private GameObject Spawner3Room1;
	private GameObject Spawner4Room1;

	private GameObject Spawner1Room2;
	private GameObject Spawner2Room2;
	private GameObject Spawner3Room2;
	private GameObject Spawner4Room2;

	private GameObject Spawner1Room3;
	private GameObject Spawner2Room3;
	private GameObject Spawner3Room3;
	private GameObject Spawner4Room3;

	private GameObject Spawner1Room4;
	private GameObject Spawner2Room4;
	private GameObject Spawner3Room4;
	private GameObject Spawner4Room4;

	private GameObject Spawner1Room5;
	private GameObject Spawner2Room5;
	private GameObject Spawner3Room5;
	private GameObject Spawner4Room5;

	private GameObject Spawner1Room6;
	private GameObject Spawner2Room6;
	private GameObject Spawner3Room6;
	private GameObject Spawner4Room6;
	
	/*Variable Prefab monstre*/
	public GameObject MonstreOasisSale;
	public GameObject MonstreOasisAgite;
	public GameObject MonstreOasisBruyant;
	public GameObject MonstreOasisGoinfre;
	public GameObject MonstreEtranger;
	public GameObject Spectre;
	public GameObject monstreTest;
	
	/*GameObject pour l'instantiate*/
	public GameObject TMP1;
	/// <summary>
	/// Each of these only holds the latest starting monster placed in its room; the room lists keep
	/// all of them.
	/// </summary>
	public GameObject TMP2;
	public GameObject TMP3;
	public GameObject TMP4;
	public GameObject TMP5;
	public GameObject TMP6;
	
	/*Si true on ne spawn pas de MonstreEtranger dans cette piece*/
	public bool MonstreEtrangerRoom1;
	/// <summary>
	/// True marks a room that already has a foreign monster, so SpawningMonstreEtranger skips it.
	/// This class never sets a flag back to false.
	/// </summary>
	public bool MonstreEtrangerRoom2;
	public bool MonstreEtrangerRoom3;
	public bool MonstreEtrangerRoom4;
	public bool MonstreEtrangerRoom5;
	public bool MonstreEtrangerRoom6;
	public bool SpectreRoom1;
	
	/*Liste contenant les monstres par salle*/
	public List<GameObject> MonsterList1 ;
	/// <summary>
	/// List N holds every monster this class spawned in room N.
	/// </summary>
	public List<GameObject> MonsterList2;
	public List<GameObject> MonsterList3;
	public List<GameObject> MonsterList4;
	public List<GameObject> MonsterList5;
	public List<GameObject> MonsterList6;
	
	
	/*Variable pour les differents random*/
	private int RandomSpawnerEtranger;
	private int RandomSpawnerSpectre;
	
	/*Int pour le SpawningMonstreEtranger*/
	public int MonstreOasisActifs;
	/// <summary>
	/// Counters read by Update. The first triggers foreign monsters and the second triggers
	/// spectres. Update clamps both at zero.
	/// </summary>
	public int MonstreOasisActifsEtEtranger;
	/// <summary>
	/// Counts calls to SpawningSpectre, including calls that spawned nothing.
	/// </summary>
	public int SpectreSpawned;
	
	/*Variable renderer ou on spawn les monstres*/
	public int roomSpwn;
	public Renderer rend;
	/// <summary>
	/// Prefab created at the RedScreen object's position for each spectre. Its Exclamation
	/// component is given the room number.
	/// </summary>
	public GameObject exclamation;
	
	// Use this for initialization
	void Start () {
		
		/*Creation de la liste*/
		MonsterList1 = new List<GameObject>();
		// The lists must exist before the starting spawns below add to them.
		MonsterList2 = new List<GameObject>();
		MonsterList3 = new List<GameObject>();
		MonsterList4 = new List<GameObject>();
		MonsterList5 = new List<GameObject>();
		MonsterList6 = new List<GameObject>();

		Spawner1Room1 = GameObject.Find("Spawner1Room1");
		Spawner2Room1 = GameObject.Find("Spawner2Room1");
		Spawner3Room1 = GameObject.Find("Spawner3Room1");
		Spawner4Room1 = GameObject.Find("Spawner4Room1");
		
		Spawner1Room2 = GameObject.Find("Spawner1Room2");
		Spawner2Room2 = GameObject.Find("Spawner2Room2");
		Spawner3Room2 = GameObject.Find("Spawner3Room2");
		Spawner4Room2 = GameObject.Find("Spawner4Room2");

		Spawner1Room3 = GameObject.Find("Spawner1Room3");
		Spawner2Room3 = GameObject.Find("Spawner2Room3");
		Spawner3Room3 = GameObject.Find("Spawner3Room3");
		Spawner4Room3 = GameObject.Find("Spawner4Room3");

		Spawner1Room4 = GameObject.Find("Spawner1Room4");
		Spawner2Room4 = GameObject.Find("Spawner2Room4");
		Spawner3Room4 = GameObject.Find("Spawner3Room4");
		Spawner4Room4 = GameObject.Find("Spawner4Room4");

		Spawner1Room5 = GameObject.Find("Spawner1Room5");
		Spawner2Room5 = GameObject.Find("Spawner2Room5");
		Spawner3Room5 = GameObject.Find("Spawner3Room5");
		Spawner4Room5 = GameObject.Find("Spawner4Room5");

		Spawner1Room6 = GameObject.Find("Spawner1Room6");
		Spawner2Room6 = GameObject.Find("Spawner2Room6");
		Spawner3Room6 = GameObject.Find("Spawner3Room6");
		Spawner4Room6 = GameObject.Find("Spawner4Room6");
		
		// Starting layout: two monsters each in rooms 1, 2, 3 and 5 and one each in rooms 4 and 6,
		// ten in all.
		TMP1 = (GameObject) Instantiate (MonstreOasisSale, Spawner1Room1.transform.position, Quaternion.identity);
		MonsterList1.Add(TMP1);
		TMP1 = (GameObject) Instantiate (MonstreOasisBruyant, Spawner2Room1.transform.position, Quaternion.identity);
		MonsterList1.Add(TMP1);
		TMP2 = (GameObject) Instantiate (MonstreOasisBruyant, Spawner3Room2.transform.position, Quaternion.identity);
		MonsterList2.Add(TMP2);
		TMP2 = (GameObject) Instantiate (MonstreOasisGoinfre, Spawner1Room2.transform.position, Quaternion.identity);
		MonsterList2.Add(TMP2);
		TMP3 = (GameObject) Instantiate (MonstreOasisGoinfre, Spawner4Room3.transform.position, Quaternion.identity);
		MonsterList3.Add(TMP3);
		TMP3 = (GameObject) Instantiate (MonstreOasisAgite, Spawner2Room3.transform.position, Quaternion.identity);
		MonsterList3.Add(TMP3);
		TMP4 = (GameObject) Instantiate (MonstreOasisSale, Spawner1Room4.transform.position, Quaternion.identity);
		MonsterList4.Add(TMP4);
		TMP5 = (GameObject) Instantiate (MonstreOasisBruyant, Spawner1Room5.transform.position, Quaternion.identity);
		MonsterList5.Add(TMP5);
		TMP5 = (GameObject) Instantiate (MonstreOasisAgite, Spawner4Room5.transform.position, Quaternion.identity);
		MonsterList5.Add(TMP5);
		TMP6 = (GameObject) Instantiate (MonstreOasisGoinfre, Spawner3Room6.transform.position, Quaternion.identity);
		MonsterList6.Add(TMP6);

		// The first foreign monster comes after 45 seconds, then every 50. The first spectre comes
		// after 60 seconds, then every 60. Update can trigger both earlier when its counters reach
		// their thresholds.
		this.InvokeRepeating ("SpawningMonstreEtranger", 45, 50);
		this.InvokeRepeating("SpawningSpectre", 60, 60);

	}
	
	// Update is called once per frame
	void Update () {


		// Clamping keeps a negative count from delaying the thresholds below.
		if(MonstreOasisActifs < 0)
		{
			MonstreOasisActifs = 0;
		}

		if(MonstreOasisActifsEtEtranger < 0)
		{
			MonstreOasisActifsEtEtranger = 0;
		}
		
		// Example: at 4, one foreign-monster attempt runs and the counter drops to 1, so three
		// more are needed for the next attempt. The counter drops even when the attempt spawns
		// nothing.
		if(MonstreOasisActifs >= 4)
		{
			SpawningMonstreEtranger ();
			MonstreOasisActifs = MonstreOasisActifs - 3;
		}
		// A spectre needs 7 or more on the combined counter, a TimeStamp of at least 2 on
		// Clock_Needle's TimerScript, and SpectreSpawned other than 2. Example: at 8 one spectre
		// is tried and 3 remain. Clock_Needle is only looked up once the first condition holds.
		if (MonstreOasisActifsEtEtranger >= 7 && GameObject.Find("Clock_Needle").GetComponent<TimerScript>().TimeStamp >= 2 && SpectreSpawned!=2)
		{
			SpawningSpectre();
			MonstreOasisActifsEtEtranger = MonstreOasisActifsEtEtranger - 5;
		}

	}
	
	public void SpawningMonstreEtranger()
	{
		// The whole call is skipped while CodeBackground(Clone) exists, including the sound.
		if(!GameObject.Find("CodeBackground(Clone)"))
		{
			if(AudioManager.sound)
			{
				AudioManager.PlaySound ("Spirit_Pop");
			}
			RandomSpawnerEtranger = Random.Range (1, 7);  //Random.Range =[Min;Max[ ici entre 1 et 6 inclus
			
			// Each room has one fixed spawn point for this monster, and a room is filled at most
			// once.
			if (RandomSpawnerEtranger == 1 && MonstreEtrangerRoom1 == false)
			{
				GameObject monster = (GameObject) Instantiate (MonstreEtranger, Spawner3Room1.transform.position, Quaternion.identity);
				MonsterList1.Add(monster);
				MonstreEtrangerRoom1 = true;
			}
			else if (RandomSpawnerEtranger == 2 && MonstreEtrangerRoom2 == false)
			{
				GameObject monster = (GameObject) Instantiate (MonstreEtranger, Spawner2Room2.transform.position, Quaternion.identity);
				MonsterList2.Add(monster);
				MonstreEtrangerRoom2 = true;

			}
			else if (RandomSpawnerEtranger == 3 && MonstreEtrangerRoom3 == false)
			{
				GameObject monster = (GameObject) Instantiate (MonstreEtranger, Spawner1Room3.transform.position, Quaternion.identity);
				MonsterList3.Add(monster);
				MonstreEtrangerRoom3 = true;
			}
			else if (RandomSpawnerEtranger == 4 && MonstreEtrangerRoom4 == false)
			{
				GameObject monster = (GameObject) Instantiate (MonstreEtranger, Spawner3Room4.transform.position, Quaternion.identity);
				MonsterList4.Add(monster);
				MonstreEtrangerRoom4 = true;
			}
			else if (RandomSpawnerEtranger == 5 && MonstreEtrangerRoom5 == false)
			{
				GameObject monster = (GameObject) Instantiate (MonstreEtranger, Spawner2Room5.transform.position, Quaternion.identity);
				MonsterList5.Add(monster);
				MonstreEtrangerRoom5 = true;
			}
			else if (RandomSpawnerEtranger == 6 && MonstreEtrangerRoom6 == false)
			{
				GameObject monster = (GameObject) Instantiate (MonstreEtranger, Spawner4Room6.transform.position, Quaternion.identity);
				MonsterList6.Add(monster);
				MonstreEtrangerRoom6 = true;
			}
			else if (MonstreEtrangerRoom1 == false || MonstreEtrangerRoom2 == false || MonstreEtrangerRoom3 == false || MonstreEtrangerRoom4 == false || MonstreEtrangerRoom5 == false || MonstreEtrangerRoom6 == false)
			{
				SpawningMonstreEtranger();
			}
		}
	}
	
	public void SpawningIn( int nbr)
	{
		
	}


	/// <summary>
	/// Works like SpawningSpectre, but it draws only rooms 2 to 6 and leaves SpectreSpawned
	/// unchanged.
	/// </summary>
	public void SpawningSpectreForced()
	{

		if (!GameObject.Find ("CodeBackground(Clone)")) {
			// The exclamation is created before the draw and is then pointed at the chosen room
			// through LerpTo.
			GameObject TMPExcl = (GameObject)Instantiate (exclamation, GameObject.Find ("RedScreen").transform.position, Quaternion.identity);
			RandomSpawnerSpectre = Random.Range (2, 7); 	//Random.Range =[Min;Max[ ici entre 2 et 6 inclus
			if (RandomSpawnerSpectre == 2) {
				GameObject monster = (GameObject)Instantiate (Spectre, Spawner4Room2.transform.position, Quaternion.identity);
				MonsterList2.Add (monster);
				roomSpwn = 2;
				TMPExcl.GetComponent<Exclamation> ().LerpTo (roomSpwn);
			} else if (RandomSpawnerSpectre == 3) {
				GameObject monster = (GameObject)Instantiate (Spectre, Spawner1Room3.transform.position, Quaternion.identity);
				MonsterList3.Add (monster);
				roomSpwn = 3;
				TMPExcl.GetComponent<Exclamation> ().LerpTo (roomSpwn);

			} else if (RandomSpawnerSpectre == 4) {
				GameObject monster = (GameObject)Instantiate (Spectre, Spawner2Room4.transform.position, Quaternion.identity);
				MonsterList4.Add (monster);
				roomSpwn = 4;
				TMPExcl.GetComponent<Exclamation> ().LerpTo (roomSpwn);

			} else if (RandomSpawnerSpectre == 5) {
				GameObject monster = (GameObject)Instantiate (Spectre, Spawner3Room5.transform.position, Quaternion.identity);
				MonsterList5.Add (monster);
				roomSpwn = 5;
				TMPExcl.GetComponent<Exclamation> ().LerpTo (roomSpwn);

			} else if (RandomSpawnerSpectre == 6) {
				GameObject monster = (GameObject)Instantiate (Spectre, Spawner2Room6.transform.position, Quaternion.identity);
				MonsterList6.Add (monster);
				roomSpwn = 6;
				TMPExcl.GetComponent<Exclamation> ().LerpTo (roomSpwn);

			}
		}
	}


	public void SpawningSpectre()
	{
		// The count rises before the CodeBackground(Clone) check, so a skipped call still counts
		// toward the SpectreSpawned test in Update.
		SpectreSpawned++;
		if (!GameObject.Find ("CodeBackground(Clone)")) {
			GameObject TMPExcl = (GameObject)Instantiate (exclamation, GameObject.Find ("RedScreen").transform.position, Quaternion.identity);
			// No per-room flag is checked, so several spectres can land in the same room.
			RandomSpawnerSpectre = Random.Range (1, 7); 	//Random.Range =[Min;Max[ ici entre 1 et 6 inclus
			// Room 1 uses its fourth spawn point. Rooms 2 to 6 use the same points as
			// SpawningSpectreForced.
			if (RandomSpawnerSpectre == 1) {
				GameObject monster = (GameObject)Instantiate (Spectre, Spawner4Room1.transform.position, Quaternion.identity);
				MonsterList1.Add (monster);
				roomSpwn = 1;
				TMPExcl.GetComponent<Exclamation> ().LerpTo (roomSpwn);
			} else if (RandomSpawnerSpectre == 2) {
				GameObject monster = (GameObject)Instantiate (Spectre, Spawner4Room2.transform.position, Quaternion.identity);
				MonsterList2.Add (monster);
				roomSpwn = 2;
				TMPExcl.GetComponent<Exclamation> ().LerpTo (roomSpwn);

			} else if (RandomSpawnerSpectre == 3) {
				GameObject monster = (GameObject)Instantiate (Spectre, Spawner1Room3.transform.position, Quaternion.identity);
				MonsterList3.Add (monster);
				roomSpwn = 3;
				TMPExcl.GetComponent<Exclamation> ().LerpTo (roomSpwn);

			} else if (RandomSpawnerSpectre == 4) {
				GameObject monster = (GameObject)Instantiate (Spectre, Spawner2Room4.transform.position, Quaternion.identity);
				MonsterList4.Add (monster);
				roomSpwn = 4;
				TMPExcl.GetComponent<Exclamation> ().LerpTo (roomSpwn);

			} else if (RandomSpawnerSpectre == 5) {
				GameObject monster = (GameObject)Instantiate (Spectre, Spawner3Room5.transform.position, Quaternion.identity);
				MonsterList5.Add (monster);
				roomSpwn = 5;
				TMPExcl.GetComponent<Exclamation> ().LerpTo (roomSpwn);

			} else if (RandomSpawnerSpectre == 6) {
				GameObject monster = (GameObject)Instantiate (Spectre, Spawner2Room6.transform.position, Quaternion.identity);
				MonsterList6.Add (monster);
				roomSpwn = 6;
				TMPExcl.GetComponent<Exclamation> ().LerpTo (roomSpwn);

			}
		}
	}
}
