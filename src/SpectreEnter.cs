using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Sits on each room's detection trigger; the object's name ("room1Detection" to "room6Detection")
/// picks which room list, map point and flag it drives, so renaming a detection object silently
/// disables it.
/// </summary>
public class SpectreEnter : MonoBehaviour {

	/// <summary>
	/// Shared by every instance: whichever Start runs last sets these statics, all to the same
	/// scene objects.
	/// </summary>
	public static GameObject SpawnController; // La variable pour spawner un groupe de monstres

	public static Spawning spawning;                    // La variable pour instancier le script des vagues

	public static AngryScript script;                   // La variable pour instancier le script 80%
	public static GameObject PointRoom1;                // La variable pour récupérer l'objet du point de la room 1
	public static GameObject PointRoom2;                // La variable pour récupérer l'objet du point de la room 2
	public static GameObject PointRoom3;                // La variable pour récupérer l'objet du point de la room 3
	public static GameObject PointRoom4;                // La variable pour récupérer l'objet du point de la room 4
	public static GameObject PointRoom5;                // La variable pour récupérer l'objet du point de la room 5
	public static GameObject PointRoom6;                // La variable pour récupérer l'objet du point de la room 6
	public static CanvasGroup Point1;                   // La variable pour récupérer l'alpha de la map du point de la room1
	public static CanvasGroup Point2;                   // La variable pour récupérer l'alpha de la map du point de la room2
	public static CanvasGroup Point3;                   // La variable pour récupérer l'alpha de la map du point de la room3
	public static CanvasGroup Point4;                   // La variable pour récupérer l'alpha de la map du point de la room4
	public static CanvasGroup Point5;                   // La variable pour récupérer l'alpha de la map du point de la room5
	public static CanvasGroup Point6;                   // La variable pour récupérer l'alpha de la map du point de la room6
	/// <summary>
	/// Set true every frame the ghost stays in the room and false on exit or when the ghost is
	/// solved; static, so all rooms read one set of flags.
	/// </summary>
	public static bool spectreInRoom1;
	public static bool spectreInRoom2;
	public static bool spectreInRoom3;
	public static bool spectreInRoom4;
	public static bool spectreInRoom5;
	public static bool spectreInRoom6;
	/// <summary>
	/// Counted only in room 1, reset to 0 each stay frame, then incremented per monster tagged MOP
	/// or MEP in MonsterList1.
	/// </summary>
	public int MonstresInCave;
	/// <summary>
	/// Only room 1 sets this; it is true after a stay frame only if MonsterList1 had at least one
	/// entry, so an empty room keeps it false and SpectreIA never marks the ghost out of cave.
	/// </summary>
	public bool isTimeToSpectre;
	// Use this for initialization
	void Start () {

		PointRoom1   = GameObject.Find("PointRoom1");
		PointRoom2   = GameObject.Find("PointRoom2");
		PointRoom3   = GameObject.Find("PointRoom3");
		PointRoom4   = GameObject.Find("PointRoom4");
		PointRoom5   = GameObject.Find("PointRoom5");
		PointRoom6   = GameObject.Find("PointRoom6");
		// Each PointRoom object must exist and carry a CanvasGroup, otherwise Start throws here.
		Point1       = PointRoom1.GetComponent<CanvasGroup>();
		Point2       = PointRoom2.GetComponent<CanvasGroup>();
		Point3       = PointRoom3.GetComponent<CanvasGroup>();
		Point4       = PointRoom4.GetComponent<CanvasGroup>();
		Point5       = PointRoom5.GetComponent<CanvasGroup>();
		Point6       = PointRoom6.GetComponent<CanvasGroup>();
		// Map points start hidden; they appear only while the ghost is inside the matching room.
		Point1.alpha = 0f;
		Point2.alpha = 0f;
		Point3.alpha = 0f;
		Point4.alpha = 0f;
		Point5.alpha = 0f;
		Point6.alpha = 0f;

		// Spawning on SpawnController owns the six per-room monster lists read by every trigger
		// handler.
		SpawnController = GameObject.Find("SpawnController");
		spawning        = SpawnController.GetComponent<Spawning>();

	}

	// Update is called once per frame
	void Update () {
	
	}

	public void OnTriggerEnter(Collider other) // Collider de la cave
	{

		// The ghost is matched by its instance name, so only clones of the SpectreNoir prefab
		// count.
		if (other.name == "SpectreNoir(Clone)")
		{
			if (this.gameObject.name == "room1Detection")
			{


				foreach (GameObject z in spawning.MonsterList1)          // Monstres de la room1
				{
					if (z.tag == "MOP")
					{

						// Every monster tagged MOP in the room must have a MonsterOasisIA in its
						// hierarchy, or this throws.
						z.GetComponentInChildren<MonsterOasisIA>().spectreEnter = true;

					}

				}
				// CanvasGroup.alpha is clamped to 0..1, so 100 simply shows the point fully.
				Point1.alpha = 100;
				
			}

			else if (this.gameObject.name == "room2Detection")
			{
				foreach (GameObject z in spawning.MonsterList2)          // Monstres de la room2
				{
					if (z.tag == "MOP")
					{

						z.GetComponentInChildren<MonsterOasisIA>().spectreEnter = true;

					}

				}
				Point2.alpha = 100;
			}
			else if (this.gameObject.name == "room3Detection")
			{
				foreach (GameObject z in spawning.MonsterList3)          // Monstres de la room3
				{
					if (z.tag == "MOP")
					{

						z.GetComponentInChildren<MonsterOasisIA>().spectreEnter = true;

					}

				}
				Point3.alpha = 100;
			}
			else if (this.gameObject.name == "room4Detection")
			{
				foreach (GameObject z in spawning.MonsterList4)          // Monstres de la room4
				{
					if (z.tag == "MOP")
					{

						z.GetComponentInChildren<MonsterOasisIA>().spectreEnter = true;

					}

				}
				Point4.alpha = 100;
			}
			else if (this.gameObject.name == "room5Detection")
			{
				foreach (GameObject z in spawning.MonsterList5)          // Monstres de la room5
				{
					if (z.tag == "MOP")
					{

						z.GetComponentInChildren<MonsterOasisIA>().spectreEnter = true;

					}

				}
				Point5.alpha = 100;
			}
			else if (this.gameObject.name == "room6Detection")
			{
				foreach (GameObject z in spawning.MonsterList6)          // Monstres de la room6
				{
					if (z.tag == "MOP")
					{

						z.GetComponentInChildren<MonsterOasisIA>().spectreEnter = true;

					}

				}
				Point6.alpha = 100;
			}
		}

	}

	public void OnTriggerExit(Collider other)
	{
		if (other.name == "SpectreNoir(Clone)")
		{
			if (this.gameObject.name == "room1Detection")
			{

				// Room 1 alone handles a ghost leaving the cave: when SpectreIA has flagged
				// isOutOfCave, the ghost is destroyed and a new one forced.
				spectreInRoom1 = false;
				Point1.alpha = 0;
				// The exiting collider must carry SpectreIA, else this throws.
				if(other.GetComponent<SpectreIA>().isOutOfCave)
				{
				Destroy(other.gameObject);
				spawning.SpawningSpectreForced();
					// Destroy is deferred to the end of the frame, so the ghost can still be
					// looked up and removed from whichever room list holds it.
					if (GameObject.Find("SpawnController").GetComponent<Spawning>().MonsterList1.Contains(other.gameObject))
						GameObject.Find("SpawnController").GetComponent<Spawning>().MonsterList1.Remove(other.gameObject);
					else if (GameObject.Find("SpawnController").GetComponent<Spawning>().MonsterList2.Contains(other.gameObject))
						GameObject.Find("SpawnController").GetComponent<Spawning>().MonsterList2.Remove(other.gameObject);
					else if (GameObject.Find("SpawnController").GetComponent<Spawning>().MonsterList3.Contains(other.gameObject))
						GameObject.Find("SpawnController").GetComponent<Spawning>().MonsterList3.Remove(other.gameObject);
					else if (GameObject.Find("SpawnController").GetComponent<Spawning>().MonsterList4.Contains(other.gameObject))
						GameObject.Find("SpawnController").GetComponent<Spawning>().MonsterList4.Remove(other.gameObject);
					else if (GameObject.Find("SpawnController").GetComponent<Spawning>().MonsterList5.Contains(other.gameObject))
						GameObject.Find("SpawnController").GetComponent<Spawning>().MonsterList5.Remove(other.gameObject);
					else if (GameObject.Find("SpawnController").GetComponent<Spawning>().MonsterList6.Contains(other.gameObject))
						GameObject.Find("SpawnController").GetComponent<Spawning>().MonsterList6.Remove(other.gameObject);
				}
			}
			if (this.gameObject.name == "room2Detection")
			{
				spectreInRoom2 = false;
				Point2.alpha = 0;
			}
			if (this.gameObject.name == "room3Detection")
			{
				spectreInRoom3 = false;
				Point3.alpha = 0;
			}
			if (this.gameObject.name == "room4Detection")
			{
				spectreInRoom4 = false;
				Point4.alpha = 0;
			}
			if (this.gameObject.name == "room5Detection")
			{
				spectreInRoom5 = false;
				Point5.alpha = 0;
			}
			if (this.gameObject.name == "room6Detection")
			{
				spectreInRoom6 = false;
				Point6.alpha = 0;
			}
		}

	}

	public void OnTriggerStay(Collider other) // Collider de la cave
	{

		if (other.name == "SpectreNoir(Clone)")
		{
			if (this.gameObject.name == "room1Detection")
			{
				// Cleared before the loop and only set inside it, so it reports whether room 1 had
				// any listed monster this frame.
				isTimeToSpectre = false;
				MonstresInCave = 0;
				spectreInRoom1 = true;
				foreach (GameObject z in spawning.MonsterList1)          // Monstres de la room1
				{
					

					if (z.GetComponent<AngryScript>() != null)
					{

						z.GetComponent<AngryScript>().GOangry = true;

					}
					if (z.GetComponentInChildren<MenaceBar>() != null)
					{

						// Fills each monster's menace bar to its maximum every frame the ghost
						// stays, keeping the room enraged.
						z.GetComponentInChildren<MenaceBar>().myMenace = z.GetComponentInChildren<MenaceBar>().MenaceMax;

					}
					// Targets only the first object tagged MO in the scene, not the looped
					// monster; throws if none exists.
					GameObject.FindGameObjectWithTag("MO").GetComponent<MonsterOasisIA>().spectreEnter = true;

					Debug.Log("SE1");
					
					isTimeToSpectre = true;

					if (z.tag == "MOP" || z.tag == "MEP")
					{
						MonstresInCave += 1;
					}

				}
				Debug.Log("MonstreInCave : " + MonstresInCave);
			}

			if (this.gameObject.name == "room2Detection")
			{
				spectreInRoom2 = true;
				foreach (GameObject z in spawning.MonsterList2)          // Monstres de la room2
				{
					if (z.GetComponent<AngryScript>() != null)
					{

						z.GetComponent<AngryScript>().GOangry = true;

					}
					if (z.GetComponentInChildren<MenaceBar>() != null)
					{

						z.GetComponentInChildren<MenaceBar>().myMenace = z.GetComponentInChildren<MenaceBar>().MenaceMax;

					}
					GameObject.FindGameObjectWithTag("MO").GetComponent<MonsterOasisIA>().spectreEnter = true;
					Debug.Log("SE2");
				}
			}
			if (this.gameObject.name == "room3Detection")
			{
				spectreInRoom3 = true;
				foreach (GameObject z in spawning.MonsterList3)          // Monstres de la room3
				{
					if (z.GetComponent<AngryScript>() != null)
					{

						z.GetComponent<AngryScript>().GOangry = true;

					}
					if (z.GetComponentInChildren<MenaceBar>() != null)
					{

						z.GetComponentInChildren<MenaceBar>().myMenace = z.GetComponentInChildren<MenaceBar>().MenaceMax;

					}
					GameObject.FindGameObjectWithTag("MO").GetComponent<MonsterOasisIA>().spectreEnter = true;
					Debug.Log("SE3");
				}
			}
			if (this.gameObject.name == "room4Detection")
			{
				spectreInRoom4 = true;
				foreach (GameObject z in spawning.MonsterList4)          // Monstres de la room4
				{
					if (z.GetComponent<AngryScript>() != null)
					{

						z.GetComponent<AngryScript>().GOangry = true;

					}
					if (z.GetComponentInChildren<MenaceBar>() != null)
					{

						z.GetComponentInChildren<MenaceBar>().myMenace = z.GetComponentInChildren<MenaceBar>().MenaceMax;

					}
					GameObject.FindGameObjectWithTag("MO").GetComponent<MonsterOasisIA>().spectreEnter = true;
					Debug.Log("SE4");
				}
			}
			if (this.gameObject.name == "room5Detection")
			{
				spectreInRoom5 = true;
				foreach (GameObject z in spawning.MonsterList5)          // Monstres de la room5
				{
					if (z.GetComponent<AngryScript>() != null)
					{

						z.GetComponent<AngryScript>().GOangry = true;

					}
					if (z.GetComponentInChildren<MenaceBar>() != null)
					{

						z.GetComponentInChildren<MenaceBar>().myMenace = z.GetComponentInChildren<MenaceBar>().MenaceMax;

					}
					GameObject.FindGameObjectWithTag("MO").GetComponent<MonsterOasisIA>().spectreEnter = true;
					Debug.Log("SE5");
				}
			}
			if (this.gameObject.name == "room6Detection")
			{
				spectreInRoom6 = true;
				foreach (GameObject z in spawning.MonsterList6)          // Monstres de la room6
				{
					if (z.GetComponent<AngryScript>() != null)
					{

						z.GetComponent<AngryScript>().GOangry = true;

					}
					if (z.GetComponentInChildren<MenaceBar>() != null)
					{

						z.GetComponentInChildren<MenaceBar>().myMenace = z.GetComponentInChildren<MenaceBar>().MenaceMax;

					}
					GameObject.FindGameObjectWithTag("MO").GetComponent<MonsterOasisIA>().spectreEnter = true;
					Debug.Log("SE6");
				}
			}

		}

	}
}
