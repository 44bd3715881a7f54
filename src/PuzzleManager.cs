/*
 * Runs one of eight grid path puzzles. PuzzleChoose picks a puzzle number from the clock's stage,
 * shows the puzzle image, and lets InitStart mark the start, target and end buttons on the
 * SymbolParserWindows grid. PuzzleResolve later sends that number to the matching Puzzle_N method,
 * which asks PathMatching whether the player's path fits the puzzle. A pass unfreezes the task
 * manager, marks the clicked spectre as won, shows the map and lowers the spectre count. A fail
 * triggers the red screen and raises the bar. PuzzleSet and PuzzleNumb carry the state between
 * calls, so PuzzleChoose must run before PuzzleResolve.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Every puzzle step reads SymbolParserWindows, and every pass reads MapGetter, through
/// GetComponent, so both are expected on this same GameObject. The scene must also hold objects
/// named Clock_Needle, SpawnController and Bar, plus objects tagged symbolMeca and RedScreen.
/// </summary>
public class PuzzleManager : MonoBehaviour {

	/// <summary>
	/// True from the end of PuzzleChoose until PuzzleResolve starts. While it is set, further
	/// PuzzleChoose calls return without drawing a new number or repainting the grid.
	/// </summary>
	public bool PuzzleSet;
	public List<Sprite> sprites;
	/// <summary>
	/// UI object carrying an Image component. Start hides it, PuzzleChoose shows and resizes it,
	/// and every Puzzle_N method hides it again whatever the outcome.
	/// </summary>
	public GameObject imageObject;

	/// <summary>
	/// InitStart paints these onto grid buttons. start goes on the first cell of the path and end
	/// on the last. special2 or special3 goes on the cells that also appear as keys in the Targets
	/// dictionary of the matching Puzzle_N.
	/// </summary>
	public Texture start;
	public Texture special2;
	public Texture special3;
	public Texture end;

	/// <summary>
	/// Written back onto every marked button after both a pass and a fail, so the grid stops
	/// showing the previous puzzle's markers.
	/// </summary>
	public Texture original;

	/// <summary>
	/// Puzzle selector from 1 to 8, set by PuzzleChoose and read by InitStart and PuzzleResolve.
	/// Any other value, including the default 0, matches no branch in either method.
	/// </summary>
	public int PuzzleNumb;

	/// <summary>
	/// Starts a puzzle only when none is set. Repeated calls keep the same number and markers until
	/// PuzzleResolve clears PuzzleSet.
	/// </summary>
	public void PuzzleChoose()
	{
		if (!PuzzleSet) 
		{
			
			// Random.Range with int arguments excludes the upper bound, so each clock stage yields
			// one of two puzzles: stage 1 gives 1 or 2, stage 2 gives 3 or 4, stage 3 gives 5 or
			// 6, stage 4 gives 7 or 8. When TimeStamp is outside 1 to 4, no branch runs and
			// PuzzleNumb keeps its previous value.
			if (GameObject.Find("Clock_Needle").GetComponent<TimerScript>().TimeStamp == 1)
				{
					
					PuzzleNumb = UnityEngine.Random.Range (1, 3);
				}
			if (GameObject.Find("Clock_Needle").GetComponent<TimerScript>().TimeStamp == 2)
				{
					
					PuzzleNumb = UnityEngine.Random.Range (3, 5);
				}
			if (GameObject.Find("Clock_Needle").GetComponent<TimerScript>().TimeStamp == 3)
				{
					
					PuzzleNumb = UnityEngine.Random.Range (5, 7);
				}
			if (GameObject.Find("Clock_Needle").GetComponent<TimerScript>().TimeStamp == 4)
				{
					
					PuzzleNumb = UnityEngine.Random.Range (7, 9);
				}
			Debug.Log ("Puzzle n° " + PuzzleNumb);
			
			// Shows the puzzle image and fixes its size to 1025 by 575 along the current anchors
			// before the grid is marked.
			imageObject.GetComponent<UnityEngine.UI.Image> ().enabled = true;
			imageObject.GetComponent<RectTransform> ().SetSizeWithCurrentAnchors (RectTransform.Axis.Horizontal, 1025.0f);
			imageObject.GetComponent<RectTransform> ().SetSizeWithCurrentAnchors (RectTransform.Axis.Vertical, 575.0f);
			
			// Must come after the number is drawn, because InitStart chooses which cells to mark
			// from PuzzleNumb.
			InitStart ();
			
			// Set last, so the next PuzzleChoose returns early until PuzzleResolve clears the
			// flag.
			PuzzleSet = true;	
			
		}
		else if (PuzzleSet) 
		{
			return;
		}
		
	}

	/// <summary>
	/// Marks the layout for the current PuzzleNumb. ActiveSpecialMatch receives the start cell,
	/// then the start, intermediate and end textures go on the buttons that the matching Puzzle_N
	/// passes to PathMatching and puts in Targets. Every coordinate used lies between 0 and 2 on
	/// each axis.
	/// </summary>
	public void InitStart()
	{
		
		if (PuzzleNumb == 1) 
		{
			// Puzzle 1: path from (1,1) to (1,0), with one special2 cell at (0,1).
			GetComponent<SymbolParserWindows> ().ActiveSpecialMatch (new Vector2 (1, 1));
			GetComponent<SymbolParserWindows>().getButton(new Vector2(1, 1)).GetComponent<GUITexture>().texture = start;
			GetComponent<SymbolParserWindows>().getButton(new Vector2(0, 1)).GetComponent<GUITexture>().texture = special2;
			GetComponent<SymbolParserWindows>().getButton(new Vector2(1, 0)).GetComponent<GUITexture>().texture = end;
		} 
		else if (PuzzleNumb == 2) 
		{
			GetComponent<SymbolParserWindows> ().ActiveSpecialMatch (new Vector2 (0, 0));
			GetComponent<SymbolParserWindows>().getButton(new Vector2(0, 0)).GetComponent<GUITexture>().texture = start;
			GetComponent<SymbolParserWindows>().getButton(new Vector2(1, 0)).GetComponent<GUITexture>().texture = special2;
			GetComponent<SymbolParserWindows>().getButton(new Vector2(2, 1)).GetComponent<GUITexture>().texture = end;
		}
		else if (PuzzleNumb == 3) 
		{
			// Puzzle 3: path from (1,2) to (2,0), with special2 at (0,1), the same intermediate
			// cell as puzzle 1.
			GetComponent<SymbolParserWindows> ().ActiveSpecialMatch (new Vector2 (1, 2));
			GetComponent<SymbolParserWindows>().getButton(new Vector2(1, 2)).GetComponent<GUITexture>().texture = start;
			GetComponent<SymbolParserWindows>().getButton(new Vector2(0, 1)).GetComponent<GUITexture>().texture = special2;
			GetComponent<SymbolParserWindows>().getButton(new Vector2(2, 0)).GetComponent<GUITexture>().texture = end;
		}
		else if (PuzzleNumb == 4) 
		{
			GetComponent<SymbolParserWindows> ().ActiveSpecialMatch (new Vector2 (0, 2));
			GetComponent<SymbolParserWindows>().getButton(new Vector2(0, 2)).GetComponent<GUITexture>().texture = start;
			GetComponent<SymbolParserWindows>().getButton(new Vector2(0, 1)).GetComponent<GUITexture>().texture = special2;
			// Puzzle 4 paints two special2 cells, (0,1) and (1,2), matching the two entries in
			// Puzzle_4's Targets.
			GetComponent<SymbolParserWindows>().getButton(new Vector2(1, 2)).GetComponent<GUITexture>().texture = special2;
			GetComponent<SymbolParserWindows>().getButton(new Vector2(1, 1)).GetComponent<GUITexture>().texture = end;
		}
		else if (PuzzleNumb == 5) 
		{
			GetComponent<SymbolParserWindows> ().ActiveSpecialMatch (new Vector2 (2, 0));
			GetComponent<SymbolParserWindows>().getButton(new Vector2(2, 0)).GetComponent<GUITexture>().texture = start;
			// Puzzle 5 is the only layout that uses special3. It goes on (1,1), whose Targets
			// entry in Puzzle_5 is 3, while the special2 cell (1,2) gets 2.
			GetComponent<SymbolParserWindows>().getButton(new Vector2(1, 1)).GetComponent<GUITexture>().texture = special3;
			GetComponent<SymbolParserWindows>().getButton(new Vector2(1, 2)).GetComponent<GUITexture>().texture = special2;
			GetComponent<SymbolParserWindows>().getButton(new Vector2(0, 0)).GetComponent<GUITexture>().texture = end;
		}
		else if (PuzzleNumb == 6) 
		{
			// Puzzle 6 paints three special2 cells next to the start (1,1), each matched by a
			// Targets entry of 2 in Puzzle_6.
			GetComponent<SymbolParserWindows> ().ActiveSpecialMatch (new Vector2 (1, 1));
			GetComponent<SymbolParserWindows> ().getButton(new Vector2(1, 1)).GetComponent<GUITexture>().texture = start;
			GetComponent<SymbolParserWindows>().getButton(new Vector2(1, 0)).GetComponent<GUITexture>().texture = special2;
			GetComponent<SymbolParserWindows>().getButton(new Vector2(2, 1)).GetComponent<GUITexture>().texture = special2;
			GetComponent<SymbolParserWindows>().getButton(new Vector2(1, 2)).GetComponent<GUITexture>().texture = special2;
			GetComponent<SymbolParserWindows>().getButton(new Vector2(2, 0)).GetComponent<GUITexture>().texture = end;
		}
		else if (PuzzleNumb == 7) 
		{
			// Puzzles 7 and 8 draw the same layout. In Puzzle_7 and Puzzle_8 the special2 cell
			// (1,1) carries the number 4 in Targets.
			GetComponent<SymbolParserWindows> ().ActiveSpecialMatch (new Vector2 (2, 0));
			GetComponent<SymbolParserWindows>().getButton(new Vector2(2, 0)).GetComponent<GUITexture>().texture = start;
			GetComponent<SymbolParserWindows>().getButton(new Vector2(1, 1)).GetComponent<GUITexture>().texture = special2;
			GetComponent<SymbolParserWindows>().getButton(new Vector2(1, 0)).GetComponent<GUITexture>().texture = end;
		}
		else if (PuzzleNumb == 8) 
		{
			GetComponent<SymbolParserWindows> ().ActiveSpecialMatch (new Vector2 (2, 0));
			GetComponent<SymbolParserWindows>().getButton(new Vector2(2, 0)).GetComponent<GUITexture>().texture = start;
			GetComponent<SymbolParserWindows>().getButton(new Vector2(1, 1)).GetComponent<GUITexture>().texture = special2;
			GetComponent<SymbolParserWindows>().getButton(new Vector2(1, 0)).GetComponent<GUITexture>().texture = end;
		}
	}
		// Use this for initialization
	void Start () {

		// Keeps the puzzle image hidden until PuzzleChoose shows it.
		imageObject.GetComponent<UnityEngine.UI.Image> ().enabled = false;


	}
	
	/// <summary>
	/// Scores the current puzzle by dispatching on PuzzleNumb. If PuzzleNumb matches no case, only
	/// the flag is cleared; nothing is scored, repainted or hidden.
	/// </summary>
	public void PuzzleResolve()
	{
		// Cleared before dispatch, so the next PuzzleChoose draws a fresh puzzle whichever outcome
		// follows.
		PuzzleSet = false;
		if (PuzzleNumb == 1) 
		{
			Puzzle_1 ();	
		}
		else if (PuzzleNumb == 2)
		{
			Puzzle_2 ();
		}
		else if (PuzzleNumb == 3)
		{
			Puzzle_3 ();
		}
		else if (PuzzleNumb == 4)
		{
			Puzzle_4 ();
		}
		else if (PuzzleNumb == 5)
		{
			Puzzle_5 ();
		}
		else if (PuzzleNumb == 6)
		{
			Puzzle_6 ();
		}
		else if (PuzzleNumb == 7)
		{
			Puzzle_7 ();
		}
		else if (PuzzleNumb == 8)
		{
			Puzzle_8 ();
		}
	}

	/// <summary>
	/// Checks puzzle 1 and applies the win or the loss. The start (1,1), end (1,0) and target (0,1)
	/// mirror the cells InitStart paints for PuzzleNumb 1. Changing one side without the other
	/// leaves markers that disagree with what is checked.
	/// </summary>
	public void Puzzle_1()
	{
		// Maps each intermediate cell to the number PathMatching receives for it; the cell painted
		// special2 gets 2.
		Dictionary<Vector2, int> Targets = new Dictionary<Vector2, int>();
		Targets[new Vector2(0,1)] = 2;

		
		
		// PathMatching gets the start cell, the end cell and the targets, and true takes the win
		// branch. The else branch calls PathMatching a second time with the same arguments and
		// runs the failure steps when that call returns false.
		if(GetComponent<SymbolParserWindows>().PathMatching(new Vector2(1,1), new Vector2(1, 0), Targets))
		{
			//le patern est bon - joueur gagne
			
			GameObject.FindGameObjectWithTag("symbolMeca").GetComponent<SymbolTaskManager>().freezeAgi = false;
			// Releases both freezes on the task manager found by the symbolMeca tag. Each
			// symbolMeca step repeats the tag lookup.
			GameObject.FindGameObjectWithTag("symbolMeca").GetComponent<SymbolTaskManager>().freezeBordelBar = false;
			// Marks as won the spectre that the task manager holds in lastClickedMonster at the
			// moment of the call.
			GameObject.FindGameObjectWithTag("symbolMeca").GetComponent<SymbolTaskManager>().lastClickedMonster.GetComponent<SpectreIA>().win = true;
			GameObject.FindGameObjectWithTag("symbolMeca").GetComponent<SymbolParserWindows>().OnActive(false);
			GameObject.FindGameObjectWithTag("symbolMeca").GetComponent<SymbolTaskManager>().ToggleMemo (false);
			
			// LastType must be copied before Type is set to 0; in the other order LastType would
			// hold 0 and the previous type would be lost.
			GameObject.FindGameObjectWithTag("symbolMeca").GetComponent<SymbolTaskManager>().LastType = GameObject.FindGameObjectWithTag("symbolMeca").GetComponent<SymbolTaskManager>().Type;
			GameObject.FindGameObjectWithTag("symbolMeca").GetComponent<SymbolTaskManager>().Type = 0;
			
			// Shows the map object held by the MapGetter on this GameObject, only on a pass.
			GetComponent<MapGetter>().Map.SetActive (true);

			// Restores exactly the three cells InitStart painted for puzzle 1.
			GetComponent<SymbolParserWindows>().getButton(new Vector2(1, 1)).GetComponent<GUITexture>().texture = original;
			GetComponent<SymbolParserWindows>().getButton(new Vector2(0, 1)).GetComponent<GUITexture>().texture = original;
			GetComponent<SymbolParserWindows>().getButton(new Vector2(1, 0)).GetComponent<GUITexture>().texture = original;

			// Lowers the spawned spectre count by one; the failure branch leaves it unchanged.
			GameObject.Find("SpawnController").GetComponent<Spawning>().SpectreSpawned--;
		} 
		else if (!GetComponent<SymbolParserWindows>().PathMatching(new Vector2(1,1), new Vector2(1, 0), Targets))
		{
			//le patern est faux - joueur perd
			GameObject.FindGameObjectWithTag("RedScreen").GetComponent<RedScreen>().SymbolFail();
			// On a fail, the red screen effect and the bar increase run, and the task manager gets
			// ButtonsRefresh and Defreeze instead of the flag clears used on a pass.
			GameObject.Find("Bar").GetComponent<BordelBar>().BordelUp();
			
			GameObject.FindGameObjectWithTag("symbolMeca").GetComponent<SymbolTaskManager>().ButtonsRefresh();
			GameObject.FindGameObjectWithTag("symbolMeca").GetComponent<SymbolTaskManager>().Defreeze();
				
			GetComponent<SymbolParserWindows>().getButton(new Vector2(1, 1)).GetComponent<GUITexture>().texture = original;
			GetComponent<SymbolParserWindows>().getButton(new Vector2(0, 1)).GetComponent<GUITexture>().texture = original;
			GetComponent<SymbolParserWindows>().getButton(new Vector2(1, 0)).GetComponent<GUITexture>().texture = original;
		}
		// Runs after either branch, so the puzzle image is hidden whether the player won or lost.
		imageObject.GetComponent<UnityEngine.UI.Image> ().enabled = false;
	}
	/// <summary>
	/// Same flow as Puzzle_1 for layout 2: start (0,0), end (2,1), one special2 target at (1,0)
	/// with the number 2.
	/// </summary>
	public void Puzzle_2()
	{
		Dictionary<Vector2, int> Targets = new Dictionary<Vector2, int>();
		Targets[new Vector2(1,0)] = 2;

		
		
		// A true result takes the pass steps; the false side repeats the same PathMatching call
		// before failing.
		if(GetComponent<SymbolParserWindows>().PathMatching(new Vector2(0,0), new Vector2(2, 1), Targets))
		{
			//le patern est bon - joueur gagne
			
			GameObject.FindGameObjectWithTag("symbolMeca").GetComponent<SymbolTaskManager>().freezeAgi = false;
			GameObject.FindGameObjectWithTag("symbolMeca").GetComponent<SymbolTaskManager>().freezeBordelBar = false;
			GameObject.FindGameObjectWithTag("symbolMeca").GetComponent<SymbolTaskManager>().lastClickedMonster.GetComponent<SpectreIA>().win = true;
			GameObject.FindGameObjectWithTag("symbolMeca").GetComponent<SymbolParserWindows>().OnActive(false);
			GameObject.FindGameObjectWithTag("symbolMeca").GetComponent<SymbolTaskManager>().ToggleMemo (false);
			
			// Type is copied into LastType before being reset, the same ordering as in every
			// puzzle.
			GameObject.FindGameObjectWithTag("symbolMeca").GetComponent<SymbolTaskManager>().LastType = GameObject.FindGameObjectWithTag("symbolMeca").GetComponent<SymbolTaskManager>().Type;
			GameObject.FindGameObjectWithTag("symbolMeca").GetComponent<SymbolTaskManager>().Type = 0;

			// In this puzzle the markers are cleared before the map is shown. The order varies
			// between puzzles, but the pass branch of each Puzzle_N runs the same set of steps.
			GetComponent<SymbolParserWindows>().getButton (new Vector2 (0, 0)).GetComponent<GUITexture> ().texture = original;
			GetComponent<SymbolParserWindows>().getButton(new Vector2(1, 0)).GetComponent<GUITexture>().texture = original;
			GetComponent<SymbolParserWindows>().getButton(new Vector2(2, 1)).GetComponent<GUITexture>().texture = original;


			GetComponent<MapGetter>().Map.SetActive (true);
		
			GameObject.Find("SpawnController").GetComponent<Spawning>().SpectreSpawned--;
		} 
		else if (!GetComponent<SymbolParserWindows>().PathMatching(new Vector2(0,0), new Vector2(2, 1), Targets))
		{
			//le patern est faux - joueur perd
			GameObject.FindGameObjectWithTag("RedScreen").GetComponent<RedScreen>().SymbolFail();
			// Bar increase on a fail, after the red screen effect, as in every puzzle.
			GameObject.Find("Bar").GetComponent<BordelBar>().BordelUp();
			
			GameObject.FindGameObjectWithTag("symbolMeca").GetComponent<SymbolTaskManager>().ButtonsRefresh();
			GameObject.FindGameObjectWithTag("symbolMeca").GetComponent<SymbolTaskManager>().Defreeze();
				
			
			GetComponent<SymbolParserWindows>().getButton(new Vector2(0, 0)).GetComponent<GUITexture>().texture = original;
			GetComponent<SymbolParserWindows>().getButton(new Vector2(1, 0)).GetComponent<GUITexture>().texture = original;
			GetComponent<SymbolParserWindows>().getButton(new Vector2(2, 1)).GetComponent<GUITexture>().texture = original;
		}
		// Hides the image after either branch.
		imageObject.GetComponent<UnityEngine.UI.Image> ().enabled = false;
	}
	/// <summary>
	/// Layout 3: path from (1,2) to (2,0), through the special2 cell (0,1) with the number 2.
	/// </summary>
	public void Puzzle_3()
	{
		Dictionary<Vector2, int> Targets = new Dictionary<Vector2, int>();
		Targets[new Vector2(0,1)] = 2;

		
		
		// Arguments match the start and end cells passed to ActiveSpecialMatch and painted in
		// InitStart for PuzzleNumb 3.
		if(GetComponent<SymbolParserWindows>().PathMatching(new Vector2(1,2), new Vector2(2, 0), Targets))
		{
			//le patern est bon - joueur gagne
			
			GameObject.FindGameObjectWithTag("symbolMeca").GetComponent<SymbolTaskManager>().freezeAgi = false;
			GameObject.FindGameObjectWithTag("symbolMeca").GetComponent<SymbolTaskManager>().freezeBordelBar = false;
			GameObject.FindGameObjectWithTag("symbolMeca").GetComponent<SymbolTaskManager>().lastClickedMonster.GetComponent<SpectreIA>().win = true;
			GameObject.FindGameObjectWithTag("symbolMeca").GetComponent<SymbolParserWindows>().OnActive(false);
			GameObject.FindGameObjectWithTag("symbolMeca").GetComponent<SymbolTaskManager>().ToggleMemo (false);
			
			GameObject.FindGameObjectWithTag("symbolMeca").GetComponent<SymbolTaskManager>().LastType = GameObject.FindGameObjectWithTag("symbolMeca").GetComponent<SymbolTaskManager>().Type;
			GameObject.FindGameObjectWithTag("symbolMeca").GetComponent<SymbolTaskManager>().Type = 0;

			GetComponent<SymbolParserWindows>().getButton(new Vector2(1, 2)).GetComponent<GUITexture>().texture = original;
			GetComponent<SymbolParserWindows>().getButton(new Vector2(0, 1)).GetComponent<GUITexture>().texture = original;
			GetComponent<SymbolParserWindows>().getButton(new Vector2(2, 0)).GetComponent<GUITexture>().texture = original;
				
			
			// The spawn count drops before the map is shown here; both happen only on a pass.
			GameObject.Find("SpawnController").GetComponent<Spawning>().SpectreSpawned--;
		
		
		
			GetComponent<MapGetter>().Map.SetActive (true);
		} 
		else if (!GetComponent<SymbolParserWindows>().PathMatching(new Vector2(1,2), new Vector2(2, 0), Targets))
		{
			//le patern est faux - joueur perd
			GameObject.FindGameObjectWithTag("RedScreen").GetComponent<RedScreen>().SymbolFail();
			GameObject.Find("Bar").GetComponent<BordelBar>().BordelUp();
			
			GameObject.FindGameObjectWithTag("symbolMeca").GetComponent<SymbolTaskManager>().ButtonsRefresh();
			// Defreeze runs on the symbolMeca task manager only in the failure branch.
			GameObject.FindGameObjectWithTag("symbolMeca").GetComponent<SymbolTaskManager>().Defreeze();
				
			GetComponent<SymbolParserWindows>().getButton(new Vector2(1, 2)).GetComponent<GUITexture>().texture = original;
			GetComponent<SymbolParserWindows>().getButton(new Vector2(0, 1)).GetComponent<GUITexture>().texture = original;
			GetComponent<SymbolParserWindows>().getButton(new Vector2(2, 0)).GetComponent<GUITexture>().texture = original;							
		}
		imageObject.GetComponent<UnityEngine.UI.Image> ().enabled = false;
	}
	/// <summary>
	/// Layout 4: path from (0,2) to (1,1), with two special2 targets.
	/// </summary>
	public void Puzzle_4()
	{
		Dictionary<Vector2, int> Targets = new Dictionary<Vector2, int>();
		// Two targets, both given 2, matching the two special2 buttons InitStart paints for puzzle
		// 4.
		Targets[new Vector2(0,1)] = 2;
		Targets[new Vector2(1,2)] = 2;

		
		
		// Checks the path from (0,2) to (1,1) against both targets in one PathMatching call.
		if(GetComponent<SymbolParserWindows>().PathMatching(new Vector2(0,2), new Vector2(1, 1), Targets))
		{
			//le patern est bon - joueur gagne
			
			GameObject.FindGameObjectWithTag("symbolMeca").GetComponent<SymbolTaskManager>().freezeAgi = false;
			GameObject.FindGameObjectWithTag("symbolMeca").GetComponent<SymbolTaskManager>().freezeBordelBar = false;
			GameObject.FindGameObjectWithTag("symbolMeca").GetComponent<SymbolTaskManager>().lastClickedMonster.GetComponent<SpectreIA>().win = true;
			GameObject.FindGameObjectWithTag("symbolMeca").GetComponent<SymbolParserWindows>().OnActive(false);
			GameObject.FindGameObjectWithTag("symbolMeca").GetComponent<SymbolTaskManager>().ToggleMemo (false);
			
			GameObject.FindGameObjectWithTag("symbolMeca").GetComponent<SymbolTaskManager>().LastType = GameObject.FindGameObjectWithTag("symbolMeca").GetComponent<SymbolTaskManager>().Type;
			GameObject.FindGameObjectWithTag("symbolMeca").GetComponent<SymbolTaskManager>().Type = 0;
			// Four cells are restored on a pass: start, both targets and end.
			GetComponent<SymbolParserWindows>().getButton(new Vector2(0, 2)).GetComponent<GUITexture>().texture = original;
			GetComponent<SymbolParserWindows>().getButton(new Vector2(0, 1)).GetComponent<GUITexture>().texture = original;
			GetComponent<SymbolParserWindows>().getButton(new Vector2(1, 2)).GetComponent<GUITexture>().texture = original;
			GetComponent<SymbolParserWindows>().getButton(new Vector2(1, 1)).GetComponent<GUITexture>().texture = original;
			
			
			
			
			
			GameObject.Find("SpawnController").GetComponent<Spawning>().SpectreSpawned--;
		
		
		
			GetComponent<MapGetter>().Map.SetActive (true);
		} 
		else if (!GetComponent<SymbolParserWindows>().PathMatching(new Vector2(0,2), new Vector2(1, 1), Targets))
		{
			//le patern est faux - joueur perd
			GameObject.FindGameObjectWithTag("RedScreen").GetComponent<RedScreen>().SymbolFail();
			GameObject.Find("Bar").GetComponent<BordelBar>().BordelUp();
			
			GameObject.FindGameObjectWithTag("symbolMeca").GetComponent<SymbolTaskManager>().ButtonsRefresh();
			GameObject.FindGameObjectWithTag("symbolMeca").GetComponent<SymbolTaskManager>().Defreeze();
				
			
			// The failure branch restores the same four cells, so the grid is cleared in both
			// outcomes.
			GetComponent<SymbolParserWindows>().getButton(new Vector2(0, 2)).GetComponent<GUITexture>().texture = original;
			GetComponent<SymbolParserWindows>().getButton(new Vector2(0, 1)).GetComponent<GUITexture>().texture = original;
			GetComponent<SymbolParserWindows>().getButton(new Vector2(1, 2)).GetComponent<GUITexture>().texture = original;
			GetComponent<SymbolParserWindows>().getButton(new Vector2(1, 1)).GetComponent<GUITexture>().texture = original;							
		}
		imageObject.GetComponent<UnityEngine.UI.Image> ().enabled = false;
	}
	/// <summary>
	/// Layout 5: path from (2,0) to (0,0), with one special3 and one special2 target.
	/// </summary>
	public void Puzzle_5()
	{
		Dictionary<Vector2, int> Targets = new Dictionary<Vector2, int>();
		// (1,1), painted special3 by InitStart, gets 3; (1,2), painted special2, gets 2.
		Targets[new Vector2(1,1)] = 3;
		Targets[new Vector2(1,2)] = 2;

		
		
		// Start (2,0) and end (0,0) are the cells InitStart paints with start and end for
		// PuzzleNumb 5.
		if(GetComponent<SymbolParserWindows>().PathMatching(new Vector2(2,0), new Vector2(0, 0), Targets))
		{
			//le patern est bon - joueur gagne
			
			GameObject.FindGameObjectWithTag("symbolMeca").GetComponent<SymbolTaskManager>().freezeAgi = false;
			GameObject.FindGameObjectWithTag("symbolMeca").GetComponent<SymbolTaskManager>().freezeBordelBar = false;
			GameObject.FindGameObjectWithTag("symbolMeca").GetComponent<SymbolTaskManager>().lastClickedMonster.GetComponent<SpectreIA>().win = true;
			GameObject.FindGameObjectWithTag("symbolMeca").GetComponent<SymbolParserWindows>().OnActive(false);
			GameObject.FindGameObjectWithTag("symbolMeca").GetComponent<SymbolTaskManager>().ToggleMemo (false);
			
			GameObject.FindGameObjectWithTag("symbolMeca").GetComponent<SymbolTaskManager>().LastType = GameObject.FindGameObjectWithTag("symbolMeca").GetComponent<SymbolTaskManager>().Type;
			GameObject.FindGameObjectWithTag("symbolMeca").GetComponent<SymbolTaskManager>().Type = 0;
			
			// Here the spawn count drops before the buttons are repainted, still inside the pass
			// branch.
			GameObject.Find("SpawnController").GetComponent<Spawning>().SpectreSpawned--;
			GetComponent<SymbolParserWindows>().getButton(new Vector2(2, 0)).GetComponent<GUITexture>().texture = original;
			GetComponent<SymbolParserWindows>().getButton(new Vector2(1, 1)).GetComponent<GUITexture>().texture = original;
			GetComponent<SymbolParserWindows>().getButton(new Vector2(1, 2)).GetComponent<GUITexture>().texture = original;
			GetComponent<SymbolParserWindows>().getButton(new Vector2(0, 0)).GetComponent<GUITexture>().texture = original;
			
		
			GetComponent<MapGetter>().Map.SetActive (true);
		} 
		else if (!GetComponent<SymbolParserWindows>().PathMatching(new Vector2(2,0), new Vector2(0, 0), Targets))
		{
			//le patern est faux - joueur perd
			GameObject.FindGameObjectWithTag("RedScreen").GetComponent<RedScreen>().SymbolFail();
			GameObject.Find("Bar").GetComponent<BordelBar>().BordelUp();
			
			GameObject.FindGameObjectWithTag("symbolMeca").GetComponent<SymbolTaskManager>().ButtonsRefresh();
			GameObject.FindGameObjectWithTag("symbolMeca").GetComponent<SymbolTaskManager>().Defreeze();
				
			// Restores start, both targets and end after a fail.
			GetComponent<SymbolParserWindows>().getButton(new Vector2(2, 0)).GetComponent<GUITexture>().texture = original;
			GetComponent<SymbolParserWindows>().getButton(new Vector2(1, 1)).GetComponent<GUITexture>().texture = original;
			GetComponent<SymbolParserWindows>().getButton(new Vector2(1, 2)).GetComponent<GUITexture>().texture = original;
			GetComponent<SymbolParserWindows>().getButton(new Vector2(0, 0)).GetComponent<GUITexture>().texture = original;								
		}
		imageObject.GetComponent<UnityEngine.UI.Image> ().enabled = false;
	}
	/// <summary>
	/// Layout 6: path from (1,1) to (2,0), with three special2 targets.
	/// </summary>
	public void Puzzle_6()
	{
		Dictionary<Vector2, int> Targets = new Dictionary<Vector2, int>();
		// Three targets, each given 2, at (1,0), (2,1) and (1,2), the special2 cells InitStart
		// paints for puzzle 6.
		Targets[new Vector2(1,0)] = 2;
		Targets[new Vector2(2,1)] = 2;
		Targets[new Vector2(1,2)] = 2;


		// Checks the path from (1,1) to (2,0) against all three targets in one PathMatching call.
		if(GetComponent<SymbolParserWindows>().PathMatching(new Vector2(1,1), new Vector2(2, 0), Targets))
		{
			//le patern est bon - joueur gagne
			
			GameObject.FindGameObjectWithTag("symbolMeca").GetComponent<SymbolTaskManager>().freezeAgi = false;
			GameObject.FindGameObjectWithTag("symbolMeca").GetComponent<SymbolTaskManager>().freezeBordelBar = false;
			GameObject.FindGameObjectWithTag("symbolMeca").GetComponent<SymbolTaskManager>().lastClickedMonster.GetComponent<SpectreIA>().win = true;
			GameObject.FindGameObjectWithTag("symbolMeca").GetComponent<SymbolParserWindows>().OnActive(false);
			GameObject.FindGameObjectWithTag("symbolMeca").GetComponent<SymbolTaskManager>().ToggleMemo (false);
			
			GameObject.FindGameObjectWithTag("symbolMeca").GetComponent<SymbolTaskManager>().LastType = GameObject.FindGameObjectWithTag("symbolMeca").GetComponent<SymbolTaskManager>().Type;

			// The spawn decrement sits between copying LastType and resetting Type, but the copy
			// still happens before the reset.
			GameObject.Find("SpawnController").GetComponent<Spawning>().SpectreSpawned--;
			GameObject.FindGameObjectWithTag("symbolMeca").GetComponent<SymbolTaskManager>().Type = 0;
			// Five cells are restored: start, three targets and end.
			GetComponent<SymbolParserWindows>().getButton(new Vector2(1, 1)).GetComponent<GUITexture>().texture = original;
			GetComponent<SymbolParserWindows>().getButton(new Vector2(1, 0)).GetComponent<GUITexture>().texture = original;
			GetComponent<SymbolParserWindows>().getButton(new Vector2(2, 1)).GetComponent<GUITexture>().texture = original;
			GetComponent<SymbolParserWindows>().getButton(new Vector2(1, 2)).GetComponent<GUITexture>().texture = original;
			GetComponent<SymbolParserWindows>().getButton(new Vector2(2, 0)).GetComponent<GUITexture>().texture = original;
			
			GetComponent<MapGetter>().Map.SetActive (true);
		} 
		else if (!GetComponent<SymbolParserWindows>().PathMatching(new Vector2(1,1), new Vector2(2, 0), Targets))
		{
			//le patern est faux - joueur perd
			GameObject.FindGameObjectWithTag("RedScreen").GetComponent<RedScreen>().SymbolFail();
			GameObject.Find("Bar").GetComponent<BordelBar>().BordelUp();
			
			GameObject.FindGameObjectWithTag("symbolMeca").GetComponent<SymbolTaskManager>().ButtonsRefresh();
			GameObject.FindGameObjectWithTag("symbolMeca").GetComponent<SymbolTaskManager>().Defreeze();
				
			// The failure branch restores the same five cells.
			GetComponent<SymbolParserWindows>().getButton(new Vector2(1, 1)).GetComponent<GUITexture>().texture = original;
			GetComponent<SymbolParserWindows>().getButton(new Vector2(1, 0)).GetComponent<GUITexture>().texture = original;
			GetComponent<SymbolParserWindows>().getButton(new Vector2(2, 1)).GetComponent<GUITexture>().texture = original;
			GetComponent<SymbolParserWindows>().getButton(new Vector2(1, 2)).GetComponent<GUITexture>().texture = original;
			GetComponent<SymbolParserWindows>().getButton(new Vector2(2, 0)).GetComponent<GUITexture>().texture = original;								
		}
		imageObject.GetComponent<UnityEngine.UI.Image> ().enabled = false;
	}
	/// <summary>
	/// Puzzle_7 and Puzzle_8 use identical targets, path and steps, so either number drawn for
	/// clock stage 4 leads to the same check.
	/// </summary>
	public void Puzzle_7()
	{
		Dictionary<Vector2, int> Targets = new Dictionary<Vector2, int>();
		// Single target (1,1) with the number 4; InitStart paints this cell with special2.
		Targets[new Vector2(1,1)] = 4;

		
		
		// Path from (2,0) to (1,0), the cells painted start and end for PuzzleNumb 7.
		if(GetComponent<SymbolParserWindows>().PathMatching(new Vector2(2,0), new Vector2(1, 0), Targets))
		{
			//le patern est bon - joueur gagne
			
			GameObject.FindGameObjectWithTag("symbolMeca").GetComponent<SymbolTaskManager>().freezeAgi = false;
			GameObject.FindGameObjectWithTag("symbolMeca").GetComponent<SymbolTaskManager>().freezeBordelBar = false;
			GameObject.FindGameObjectWithTag("symbolMeca").GetComponent<SymbolTaskManager>().lastClickedMonster.GetComponent<SpectreIA>().win = true;
			GameObject.FindGameObjectWithTag("symbolMeca").GetComponent<SymbolParserWindows>().OnActive(false);
			GameObject.FindGameObjectWithTag("symbolMeca").GetComponent<SymbolTaskManager>().ToggleMemo (false);
			
			GameObject.FindGameObjectWithTag("symbolMeca").GetComponent<SymbolTaskManager>().LastType = GameObject.FindGameObjectWithTag("symbolMeca").GetComponent<SymbolTaskManager>().Type;
			
			// The spawn count drops before Type is reset; LastType has already been copied on the
			// line above.
			GameObject.Find("SpawnController").GetComponent<Spawning>().SpectreSpawned--;
			GameObject.FindGameObjectWithTag("symbolMeca").GetComponent<SymbolTaskManager>().Type = 0;
			GetComponent<SymbolParserWindows>().getButton(new Vector2(2, 0)).GetComponent<GUITexture>().texture = original;
			GetComponent<SymbolParserWindows>().getButton(new Vector2(1, 1)).GetComponent<GUITexture>().texture = original;
			GetComponent<SymbolParserWindows>().getButton(new Vector2(1, 0)).GetComponent<GUITexture>().texture = original;
			
			
			GetComponent<MapGetter>().Map.SetActive (true);
		} 
		else if (!GetComponent<SymbolParserWindows>().PathMatching(new Vector2(2,0), new Vector2(1, 0), Targets))
		{
			//le patern est faux - joueur perd
			GameObject.FindGameObjectWithTag("RedScreen").GetComponent<RedScreen>().SymbolFail();
			// On a fail the bar goes up after the red screen effect.
			GameObject.Find("Bar").GetComponent<BordelBar>().BordelUp();
			
			GameObject.FindGameObjectWithTag("symbolMeca").GetComponent<SymbolTaskManager>().ButtonsRefresh();
			GameObject.FindGameObjectWithTag("symbolMeca").GetComponent<SymbolTaskManager>().Defreeze();

			GetComponent<SymbolParserWindows>().getButton(new Vector2(2, 0)).GetComponent<GUITexture>().texture = original;
			GetComponent<SymbolParserWindows>().getButton(new Vector2(1, 1)).GetComponent<GUITexture>().texture = original;
			GetComponent<SymbolParserWindows>().getButton(new Vector2(1, 0)).GetComponent<GUITexture>().texture = original;

		}
		// Hides the image after either branch.
		imageObject.GetComponent<UnityEngine.UI.Image> ().enabled = false;
	}
	/// <summary>
	/// Same targets and path as Puzzle_7: from (2,0) to (1,0) through (1,1).
	/// </summary>
	public void Puzzle_8()
	{
		Dictionary<Vector2, int> Targets = new Dictionary<Vector2, int>();
		// (1,1) carries the number 4, as in Puzzle_7.
		Targets[new Vector2(1,1)] = 4;
		
		
		
		// A true result takes the pass steps; the false side repeats the same call before failing.
		if(GetComponent<SymbolParserWindows>().PathMatching(new Vector2(2,0), new Vector2(1, 0), Targets))
		{
			//le patern est bon - joueur gagne
			
			GameObject.FindGameObjectWithTag("symbolMeca").GetComponent<SymbolTaskManager>().freezeAgi = false;
			GameObject.FindGameObjectWithTag("symbolMeca").GetComponent<SymbolTaskManager>().freezeBordelBar = false;
			GameObject.FindGameObjectWithTag("symbolMeca").GetComponent<SymbolTaskManager>().lastClickedMonster.GetComponent<SpectreIA>().win = true;
			GameObject.FindGameObjectWithTag("symbolMeca").GetComponent<SymbolParserWindows>().OnActive(false);
			GameObject.FindGameObjectWithTag("symbolMeca").GetComponent<SymbolTaskManager>().ToggleMemo (false);
			
			GameObject.FindGameObjectWithTag("symbolMeca").GetComponent<SymbolTaskManager>().LastType = GameObject.FindGameObjectWithTag("symbolMeca").GetComponent<SymbolTaskManager>().Type;
			
			// The spawn count drops only on a pass, between the LastType copy and the Type reset.
			GameObject.Find("SpawnController").GetComponent<Spawning>().SpectreSpawned--;
			GameObject.FindGameObjectWithTag("symbolMeca").GetComponent<SymbolTaskManager>().Type = 0;
			GetComponent<SymbolParserWindows>().getButton(new Vector2(2, 0)).GetComponent<GUITexture>().texture = original;
			GetComponent<SymbolParserWindows>().getButton(new Vector2(1, 1)).GetComponent<GUITexture>().texture = original;
			GetComponent<SymbolParserWindows>().getButton(new Vector2(1, 0)).GetComponent<GUITexture>().texture = original;
			
			
			GetComponent<MapGetter>().Map.SetActive (true);
		} 
		else if (!GetComponent<SymbolParserWindows>().PathMatching(new Vector2(2,0), new Vector2(1, 0), Targets))
		{
			//le patern est faux - joueur perd
			GameObject.FindGameObjectWithTag("RedScreen").GetComponent<RedScreen>().SymbolFail();
			// Bar increase on a fail, as in the other puzzles.
			GameObject.Find("Bar").GetComponent<BordelBar>().BordelUp();
			
			GameObject.FindGameObjectWithTag("symbolMeca").GetComponent<SymbolTaskManager>().ButtonsRefresh();
			GameObject.FindGameObjectWithTag("symbolMeca").GetComponent<SymbolTaskManager>().Defreeze();
				
			GetComponent<SymbolParserWindows>().getButton(new Vector2(2, 0)).GetComponent<GUITexture>().texture = original;
			GetComponent<SymbolParserWindows>().getButton(new Vector2(1, 1)).GetComponent<GUITexture>().texture = original;
			GetComponent<SymbolParserWindows>().getButton(new Vector2(1, 0)).GetComponent<GUITexture>().texture = original;
			
		}
		// Runs after either branch, so the image is hidden whatever the PathMatching result.
		imageObject.GetComponent<UnityEngine.UI.Image> ().enabled = false;
	}
	}
