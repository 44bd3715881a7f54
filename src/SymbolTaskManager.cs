/*
 * Runs a timed symbol-entry task that starts when the player clicks a monster.
 * ActiveSymbolTaskManager freezes animations and spectre movement. Defreeze, or the 7-second
 * timeout in Update, restores them and closes the parser window and memo. For Oasis monsters,
 * Oasis reads the static SymbolParserWindows.LastSymbol, checks it against per-family experience
 * thresholds, and either marks the monster as won and adds experience or reports a failure to
 * BordelBar. Etranger checks three symbols in sequence against the combination held by a CombGen
 * component on the same object. ButtonsRefresh sets which symbol buttons are active and how opaque
 * they are, from the four experience counters and the clicked monster's TypeMO.
 */
using UnityEngine;
using System;

public class SymbolTaskManager : MonoBehaviour
{

	/// <summary>
	/// Set in Start and read through Instance; with several managers in a scene it holds whichever
	/// one started last.
	/// </summary>
	private static SymbolTaskManager instance = null;

	public int LastType;
	/// <summary>
	/// Current task kind as an int. Update and ButtonsRefresh act only when it equals
	/// SymbolTaskType.COMB or PUZZLE, and every closing path sets it back to 0.
	/// </summary>
	public int Type;
	/// <summary>
	/// Level (1 to 3) of the last symbol Oasis accepted; a failed symbol leaves it unchanged.
	/// </summary>
	public int SymbolLevel;
	/// <summary>
	/// Step index into the three-symbol combination in Etranger. It is 0, 1 or 2 when a symbol is
	/// checked, and goes back to 0 through WipeComb or after the third symbol.
	/// </summary>
	public int NbSymbolEntered;
	/// <summary>
	/// Seconds spent on the current timed task while the memo is open and Freeze is false; reaching
	/// 7 ends the task as a failure.
	/// </summary>
	public float Timer;
	/// <summary>
	/// Family code of the last accepted Oasis symbol: 1 Purification, 2 Mutisme, 3 Apaisement, 4
	/// Gavage. ButtonsRefresh uses the same numbering when it reads TypeMO.
	/// </summary>
	public int symboleTypeMO;
	/// <summary>
	/// Symbols accepted at steps 0, 1 and 2 of Etranger; WipeComb writes "None" into all three.
	/// </summary>
	public string SymbolEnterded1;
	public string SymbolEnterded2;
	public string SymbolEnterded3;
	/// <summary>
	/// The three stored symbols joined with single spaces, compared as one string against
	/// CombGen.RightCombination.
	/// </summary>
	public string EnteredCombination;

	/// <summary>
	/// Per-family experience. A level-1 symbol adds 1, level 2 adds 2 and level 3 adds nothing.
	/// Level 2 unlocks at 3 and level 3 at 10, in both Oasis and ButtonsRefresh.
	/// </summary>
	public int xpMutisme;
	public int xpGavage;
	public int xpPurif;
	public int xpApaisement;

	/// <summary>
	/// While true, Update stops advancing Timer without closing the task; Defreeze clears it.
	/// </summary>
	public bool Freeze;

	private GameObject angryMO;
	/// <summary>
	/// Monster whose click opened the task, stored by ActiveSymbolTaskManager. Update, the Oasis
	/// level helpers, Etranger and ButtonsRefresh all read components from it.
	/// </summary>
	public GameObject lastClickedMonster;

	/// <summary>
	/// Hidden at the start of every ButtonsRefresh.
	/// </summary>
	public GameObject Combutton1;
	public GameObject Combutton2;
	public GameObject Combutton3;

	/// <summary>
	/// Kept in the opposite state to the memo canvas by ToggleMemo.
	/// </summary>
	public GameObject PauseButton;

	/// <summary>
	/// Its SymbolFeedback fires on every accepted symbol in Oasis and Etranger, in addition to the
	/// symbol's own feedback object.
	/// </summary>
	public GameObject Whiteflash;

	/// <summary>
	/// One feedback object per symbol and level. Oasis and FeedBackChoose trigger the one whose
	/// name matches the symbol string, e.g. Gavage2 for "Gavage_2".
	/// </summary>
	public GameObject Apaisement1;
	public GameObject Apaisement2;
	public GameObject Apaisement3;
	public GameObject Gavage1;
	public GameObject Gavage2;
	public GameObject Gavage3;
	public GameObject Mutisme1;
	public GameObject Mutisme2;
	public GameObject Mutisme3;
	public GameObject Purification1;
	public GameObject Purification2;
	public GameObject Purification3;

	/// <summary>
	/// Family headings; ButtonsRefresh sets their Image alpha to 0, 0.25 or 1.
	/// </summary>
	public GameObject ApaisementTitle;
	public GameObject GavageTitle;
	public GameObject MutismeTitle;
	public GameObject PurificationTitle;
	/// <summary>
	/// Set true when a task opens and false on every closing path.
	/// </summary>
	public bool freezeAgi;
	public bool freezeBordelBar;
	/// <summary>
	/// Frame counter advanced only while the memo is open; after the wrap check it stays within 0
	/// to 60.
	/// </summary>
	public float i;

	/// <summary>
	/// Memo canvas, looked up lazily by the SymbolMemo tag in both Update and ToggleMemo.
	/// </summary>
	private GameObject Memo;


	// Use this for initialization
	void Awake()
	{

	}

	/// <summary>
	/// Zeroes the four experience counters, so progress starts at 0 each time this component
	/// starts, then publishes this object as the static instance.
	/// </summary>
	void Start()
	{
		xpPurif = 0;
		xpMutisme = 0;
		xpGavage = 0;
		xpApaisement = 0;
		Timer = 0;
		instance = this;
	}

	// Update is called once per frame
	void Update()
	{
		// A destroyed Unity object also tests false here, so the memo is fetched again in that
		// case too.
		if(!Memo)
		{
			Memo = GameObject.FindGameObjectWithTag("SymbolMemo");
		}

		// Because of this return, the frame counter i at the end of Update also pauses while the
		// memo is hidden.
		if(Memo.GetComponent<Canvas>().enabled == false)
		{
			return;		//SI LE MEMO NEST PAS OUVERT ON RETURN POUR NE PAS TIMER
		}
		// Only combination and puzzle tasks on a monster carrying MonsterOasisIA are timed, so
		// lastClickedMonster must be set before the memo is opened.
		if (Type == (int)SymbolTaskType.COMB || Type == (int)SymbolTaskType.PUZZLE)
		{
			if (lastClickedMonster.GetComponent<MonsterOasisIA>() != null)
			{
				if (gameObject.activeSelf == true && Freeze == false)
				{
					Timer += Time.deltaTime;
					SymbolParserWindows BG = GetComponent<SymbolParserWindows>();

					Color BGColor = BG.backgroundInst.GetComponent<GUITexture>().color;
					// The background fades linearly from alpha 0.8. Timer 0 gives 0.8 and Timer 4
					// gives 0.3, and alpha reaches 0 at 6.4 seconds, before the 7-second limit.
					BGColor.a = 0.8f - (Timer / 8);
					BG.backgroundInst.GetComponent<GUITexture>().color = BGColor;

					// Timeout. Restarts every MO, ME and Spectre animation, closes the parser
					// window and memo, shows the map and reports a failure to the BordelBar on the
					// object named Bar.
					if (Timer >= 7)
					{
						freezeAgi = false;
						freezeBordelBar = false;
						GameObject[] monstres = GameObject.FindGameObjectsWithTag("MO");
						GameObject[] MElites = GameObject.FindGameObjectsWithTag("ME");
						GameObject[] spectres = GameObject.FindGameObjectsWithTag("Spectre");
						if (monstres != null)
						{
							foreach (GameObject monstre in monstres)
							{
								monstre.GetComponent<Animation>().enabled = true;
							}
						}
						if (MElites != null)
						{
							foreach (GameObject MElite in MElites)
							{
								MElite.GetComponent<Animation>().enabled = true;
							}
						}
						if (spectres != null)
						{
							foreach (GameObject spectre in spectres)
							{
								spectre.GetComponent<Animation>().enabled = true;
								// 100 is the speed restored on every unfreeze;
								// ActiveSymbolTaskManager sets it to 0.
								spectre.GetComponent<SpectreIA>().speed = 100;
							}
						}
						// Runs while Type still holds COMB or PUZZLE, since ButtonsRefresh only
						// enables buttons for those types; Type is cleared just after.
						ButtonsRefresh();
						GameObject.FindGameObjectWithTag("symbolMeca").GetComponent<SymbolParserWindows>().OnActive(false);
						ToggleMemo(false);
						Type = 0;
						GetComponent<MapGetter>().Map.SetActive(true);
						// Reset so that the next task gets a fresh 7 seconds.
						Timer = 0;
						GameObject.Find("Bar").GetComponent<BordelBar>().Failed();
					}
				}
			}
		}
		i++;
		if (i > 60)
		{
			i = 0;
		}

	}

	/// <summary>
	/// The cast truncates toward zero, so 2.9 sets Type to 2.
	/// </summary>
	public void SetType(float f)
	{

		Type = (int)f;
	}

	/// <summary>
	/// Reverses ActiveSymbolTaskManager and closes the task. It restarts animations, clears isDying
	/// on MO-tagged monsters, returns spectres to speed 100, releases the clock needle, hides the
	/// parser window and memo, shows the map, and clears Type, Timer and Freeze. Oasis ends every
	/// call with it, and Etranger's closing paths call it too. Every object tagged MO must carry
	/// MonsterOasisIA for this loop to work.
	/// </summary>
	public void Defreeze()
	{
		Timer = 0;
		freezeAgi = false;
		freezeBordelBar = false;
		// This is the only place in this class that writes the clock needle's TimerFreeze.
		GameObject.Find("Clock_Needle").GetComponent<TimerScript>().TimerFreeze = false;

		GameObject[] monstres = GameObject.FindGameObjectsWithTag("MO");
		GameObject[] MElites = GameObject.FindGameObjectsWithTag("ME");
		GameObject[] spectres = GameObject.FindGameObjectsWithTag("Spectre");
		// FindGameObjectsWithTag returns an empty array when nothing has the tag, and the loop
		// then does nothing.
		if (monstres != null)
		{
			foreach (GameObject monstre in monstres)
			{
				monstre.GetComponent<Animation>().enabled = true;
				monstre.GetComponent<MonsterOasisIA>().isDying = false;
			}
		}
		if (MElites != null)
		{
			foreach (GameObject MElite in MElites)
			{
				MElite.GetComponent<Animation>().enabled = true;
			}
		}
		if (spectres != null)
		{
			foreach (GameObject spectre in spectres)
			{
				spectre.GetComponent<Animation>().enabled = true;
				spectre.GetComponent<SpectreIA>().speed = 100;
			}
		}
		GameObject.FindGameObjectWithTag("symbolMeca").GetComponent<SymbolParserWindows>().OnActive(false);
		ToggleMemo(false);
		Type = 0;
		GetComponent<MapGetter>().Map.SetActive(true);
		Timer = 0;
		Freeze = false;
	}

	/// <summary>
	/// Starts a task on the clicked monster. It resets Timer, stores the monster, stops every MO,
	/// ME and Spectre animation, sets isDying on MO monsters and sets spectre speed to 0. It does
	/// not set Type or open the memo, so the Update countdown only begins once something else does
	/// both. Defreeze undoes the freezing.
	/// </summary>
	public void ActiveSymbolTaskManager(GameObject clickedMonster)
	{

		Timer = 0;
		freezeAgi = true;
		freezeBordelBar = true;
		lastClickedMonster = clickedMonster;
		GameObject[] monstres = GameObject.FindGameObjectsWithTag("MO");
		GameObject[] MElites = GameObject.FindGameObjectsWithTag("ME");
		GameObject[] spectres = GameObject.FindGameObjectsWithTag("Spectre");
		if (monstres != null)
		{
			foreach (GameObject monstre in monstres)
			{
				monstre.GetComponent<Animation>().enabled = false;
				// isDying is set on every MO-tagged monster, not only on the clicked one; Defreeze
				// sets it back to false.
				monstre.GetComponent<MonsterOasisIA>().isDying = true;
			}
		}
		if (MElites != null)
		{
			foreach (GameObject MElite in MElites)
			{
				MElite.GetComponent<Animation>().enabled = false;
			}
		}
		if (spectres != null)
		{
			foreach (GameObject spectre in spectres)
			{
				spectre.GetComponent<Animation>().enabled = false;
				spectre.GetComponent<SpectreIA>().speed = 0;
			}
		}
		Debug.Log(lastClickedMonster);
	}

	/// <summary>
	/// Returns the instance stored in Start, so Oasis's Instance calls act on the last manager that
	/// started, which is not necessarily this one.
	/// </summary>
	private static SymbolTaskManager Instance
	{
		get
		{
			return instance;
		}
	}

	/// <summary>
	/// Applies the symbol in SymbolParserWindows.LastSymbol to an Oasis task. Level 1 of each
	/// family is always accepted. Levels 2 and 3 need the family's experience at 3 or 10; otherwise
	/// the task closes and BordelBar.Failed is called. Each success writes "None" back before the
	/// later tests run, so at most one success branch fires per call. For example, Mutisme_1 at
	/// xpMutisme 2 raises it to 3, but the Mutisme_2 tests then see "None".
	/// </summary>
	public void Oasis()
	{


		// "None" means no symbol was entered; Type is cleared and none of the later tests match.
		if (SymbolParserWindows.LastSymbol == "None")
		{
			Debug.Log("None");
			Type = 0;

		}

		if (SymbolParserWindows.LastSymbol == "Mutisme_1")
		{
			// The level helper sets win and closes the window first; after it returns, feedback
			// flashes, experience rises and the buttons refresh.
			SymbolLevel = 1;
			Instance.Mutisme_1();
			symboleTypeMO = 2;
			SymbolParserWindows.LastSymbol = "None";
			Mutisme1.GetComponent<SymbolFeedback>().SymbolFeed();
			Whiteflash.GetComponent<SymbolFeedback>().SymbolFeed();
			xpMutisme++;
			ButtonsRefresh();


		}

		// A locked level-2 symbol fails the task without adding experience. LastSymbol is left as
		// it is, but the success test below needs xpMutisme at 3 or more, so it cannot fire as
		// well.
		if (xpMutisme < 3 && SymbolParserWindows.LastSymbol == "Mutisme_2")
		{
			ButtonsRefresh();
			GameObject.FindGameObjectWithTag("symbolMeca").GetComponent<SymbolParserWindows>().OnActive(false);
			ToggleMemo(false);
			Type = 0;
			GetComponent<MapGetter>().Map.SetActive(true);
			Timer = 0;
			GameObject.Find("Bar").GetComponent<BordelBar>().Failed();

		}

		// Level 2 adds 2 experience: from 3, four uses reach 11, which passes the level-3
		// threshold of 10.
		if (xpMutisme >= 3 && SymbolParserWindows.LastSymbol == "Mutisme_2")
		{
			SymbolLevel = 2;
			Instance.Mutisme_2();
			symboleTypeMO = 2;
			SymbolParserWindows.LastSymbol = "None";
			Mutisme2.GetComponent<SymbolFeedback>().SymbolFeed();
			Whiteflash.GetComponent<SymbolFeedback>().SymbolFeed();
			xpMutisme += 2;
			ButtonsRefresh();

		}

		if (xpMutisme < 10 && SymbolParserWindows.LastSymbol == "Mutisme_3")
		{
			ButtonsRefresh();
			GameObject.FindGameObjectWithTag("symbolMeca").GetComponent<SymbolParserWindows>().OnActive(false);
			ToggleMemo(false);
			Type = 0;
			GetComponent<MapGetter>().Map.SetActive(true);
			Timer = 0;
			GameObject.Find("Bar").GetComponent<BordelBar>().Failed();


		}

		// Level 3 needs 10 experience and adds none, so the counter stops growing through this
		// branch.
		if (xpMutisme >= 10 && SymbolParserWindows.LastSymbol == "Mutisme_3")
		{
			SymbolLevel = 3;
			Instance.Mutisme_3();
			symboleTypeMO = 2;
			SymbolParserWindows.LastSymbol = "None";
			Mutisme3.GetComponent<SymbolFeedback>().SymbolFeed();
			Whiteflash.GetComponent<SymbolFeedback>().SymbolFeed();
			ButtonsRefresh();


		}

		// The Purification branches follow the same pattern with xpPurif and family code 1.
		if (SymbolParserWindows.LastSymbol == "Purification_1")
		{
			SymbolLevel = 1;
			Instance.Purification_1();
			symboleTypeMO = 1;
			SymbolParserWindows.LastSymbol = "None";
			Purification1.GetComponent<SymbolFeedback>().SymbolFeed();
			Whiteflash.GetComponent<SymbolFeedback>().SymbolFeed();
			xpPurif++;
			ButtonsRefresh();

		}


		if (xpPurif < 3 && SymbolParserWindows.LastSymbol == "Purification_2")
		{
			ButtonsRefresh();
			GameObject.FindGameObjectWithTag("symbolMeca").GetComponent<SymbolParserWindows>().OnActive(false);
			ToggleMemo(false);
			Type = 0;
			GetComponent<MapGetter>().Map.SetActive(true);
			Timer = 0;
			GameObject.Find("Bar").GetComponent<BordelBar>().Failed();

		}

		if (xpPurif >= 3 && SymbolParserWindows.LastSymbol == "Purification_2")
		{
			SymbolLevel = 2;
			Instance.Purification_2();
			symboleTypeMO = 1;
			SymbolParserWindows.LastSymbol = "None";
			Purification2.GetComponent<SymbolFeedback>().SymbolFeed();
			Whiteflash.GetComponent<SymbolFeedback>().SymbolFeed();
			xpPurif += 2;
			ButtonsRefresh();

		}



		if (xpPurif < 10 && SymbolParserWindows.LastSymbol == "Purification_3")
		{
			ButtonsRefresh();
			GameObject.FindGameObjectWithTag("symbolMeca").GetComponent<SymbolParserWindows>().OnActive(false);
			ToggleMemo(false);
			Type = 0;
			GetComponent<MapGetter>().Map.SetActive(true);
			Timer = 0;
			GameObject.Find("Bar").GetComponent<BordelBar>().Failed();

		}

		if (xpPurif >= 10 && SymbolParserWindows.LastSymbol == "Purification_3")
		{
			SymbolLevel = 3;
			Instance.Purification_3();
			symboleTypeMO = 1;
			SymbolParserWindows.LastSymbol = "None";
			Purification3.GetComponent<SymbolFeedback>().SymbolFeed();
			Whiteflash.GetComponent<SymbolFeedback>().SymbolFeed();
			ButtonsRefresh();


		}

		// The Gavage branches use xpGavage and family code 4.
		if (SymbolParserWindows.LastSymbol == "Gavage_1")
		{
			SymbolLevel = 1;
			Instance.Gavage_1();
			symboleTypeMO = 4;
			SymbolParserWindows.LastSymbol = "None";
			Gavage1.GetComponent<SymbolFeedback>().SymbolFeed();
			Whiteflash.GetComponent<SymbolFeedback>().SymbolFeed();
			xpGavage++;
			ButtonsRefresh();

		}



		if (xpGavage < 3 && SymbolParserWindows.LastSymbol == "Gavage_2")
		{
			ButtonsRefresh();
			GameObject.FindGameObjectWithTag("symbolMeca").GetComponent<SymbolParserWindows>().OnActive(false);
			ToggleMemo(false);
			Type = 0;
			GetComponent<MapGetter>().Map.SetActive(true);
			Timer = 0;
			GameObject.Find("Bar").GetComponent<BordelBar>().Failed();

		}
		if (xpGavage >= 3 && SymbolParserWindows.LastSymbol == "Gavage_2")
		{
			SymbolLevel = 2;
			Instance.Gavage_2();
			symboleTypeMO = 4;
			SymbolParserWindows.LastSymbol = "None";
			Gavage2.GetComponent<SymbolFeedback>().SymbolFeed();
			Whiteflash.GetComponent<SymbolFeedback>().SymbolFeed();
			xpGavage += 2;
			ButtonsRefresh();

		}


		if (xpGavage < 10 && SymbolParserWindows.LastSymbol == "Gavage_3")
		{
			ButtonsRefresh();
			GameObject.FindGameObjectWithTag("symbolMeca").GetComponent<SymbolParserWindows>().OnActive(false);
			ToggleMemo(false);
			Type = 0;
			GetComponent<MapGetter>().Map.SetActive(true);
			Timer = 0;
			GameObject.Find("Bar").GetComponent<BordelBar>().Failed();


		}


		if (xpGavage >= 10 && SymbolParserWindows.LastSymbol == "Gavage_3")
		{
			SymbolLevel = 3;
			Instance.Gavage_3();
			symboleTypeMO = 4;
			SymbolParserWindows.LastSymbol = "None";
			Gavage3.GetComponent<SymbolFeedback>().SymbolFeed();
			Whiteflash.GetComponent<SymbolFeedback>().SymbolFeed();
			ButtonsRefresh();

		}

		// The Apaisement branches use xpApaisement and family code 3.
		if (SymbolParserWindows.LastSymbol == "Apaisement_1")
		{
			SymbolLevel = 1;
			Instance.Apaisement_1();
			symboleTypeMO = 3;
			SymbolParserWindows.LastSymbol = "None";
			Apaisement1.GetComponent<SymbolFeedback>().SymbolFeed();
			Whiteflash.GetComponent<SymbolFeedback>().SymbolFeed();
			xpApaisement++;
			ButtonsRefresh();

		}


		if (xpApaisement < 3 && SymbolParserWindows.LastSymbol == "Apaisement_2")
		{
			ButtonsRefresh();
			GameObject.FindGameObjectWithTag("symbolMeca").GetComponent<SymbolParserWindows>().OnActive(false);
			ToggleMemo(false);
			Type = 0;
			GetComponent<MapGetter>().Map.SetActive(true);
			Timer = 0;
			GameObject.Find("Bar").GetComponent<BordelBar>().Failed();

		}

		if (xpApaisement >= 3 && SymbolParserWindows.LastSymbol == "Apaisement_2")
		{
			SymbolLevel = 2;
			Instance.Apaisement_2();
			symboleTypeMO = 3;
			SymbolParserWindows.LastSymbol = "None";
			Apaisement2.GetComponent<SymbolFeedback>().SymbolFeed();
			Whiteflash.GetComponent<SymbolFeedback>().SymbolFeed();
			xpApaisement += 2;
			ButtonsRefresh();

		}


		if (xpApaisement < 10 && SymbolParserWindows.LastSymbol == "Apaisement_3")
		{
			ButtonsRefresh();
			GameObject.FindGameObjectWithTag("symbolMeca").GetComponent<SymbolParserWindows>().OnActive(false);
			ToggleMemo(false);
			Type = 0;
			GetComponent<MapGetter>().Map.SetActive(true);
			Timer = 0;
			GameObject.Find("Bar").GetComponent<BordelBar>().Failed();

		}


		if (xpApaisement >= 10 && SymbolParserWindows.LastSymbol == "Apaisement_3")
		{
			SymbolLevel = 3;
			Instance.Apaisement_3();
			symboleTypeMO = 3;
			SymbolParserWindows.LastSymbol = "None";
			Apaisement3.GetComponent<SymbolFeedback>().SymbolFeed();
			Whiteflash.GetComponent<SymbolFeedback>().SymbolFeed();
			ButtonsRefresh();

		}
		// Runs on every path, including "None" and failures, so the monsters are unfrozen and the
		// task is closed whatever the outcome.
		Defreeze();

	}

	/// <summary>
	/// Marks the clicked monster as won and closes the task, but only if the monster carries
	/// MonsterOasisIA; otherwise it does nothing. The other eleven level helpers below contain
	/// exactly the same steps.
	/// </summary>
	void Mutisme_1()
	{
		if (lastClickedMonster.GetComponent<MonsterOasisIA>() != null)
		{
			freezeAgi = false;
			freezeBordelBar = false;
			lastClickedMonster.GetComponent<MonsterOasisIA>().win = true;
			GameObject.FindGameObjectWithTag("symbolMeca").GetComponent<SymbolParserWindows>().OnActive(false);
			ToggleMemo(false);
			Type = 0;
			GetComponent<MapGetter>().Map.SetActive(true);
		}

	}

	void Mutisme_2()
	{
		if (lastClickedMonster.GetComponent<MonsterOasisIA>() != null)
		{
			freezeAgi = false;
			freezeBordelBar = false;
			lastClickedMonster.GetComponent<MonsterOasisIA>().win = true;
			GameObject.FindGameObjectWithTag("symbolMeca").GetComponent<SymbolParserWindows>().OnActive(false);
			ToggleMemo(false);
			Type = 0;
			GetComponent<MapGetter>().Map.SetActive(true);
		}

	}

	void Mutisme_3()
	{
		if (lastClickedMonster.GetComponent<MonsterOasisIA>() != null)
		{
			freezeAgi = false;
			freezeBordelBar = false;
			lastClickedMonster.GetComponent<MonsterOasisIA>().win = true;
			GameObject.FindGameObjectWithTag("symbolMeca").GetComponent<SymbolParserWindows>().OnActive(false);
			ToggleMemo(false);
			Type = 0;
			GetComponent<MapGetter>().Map.SetActive(true);
		}

	}

	void Purification_1()
	{
		if (lastClickedMonster.GetComponent<MonsterOasisIA>() != null)
		{
			freezeAgi = false;
			freezeBordelBar = false;
			lastClickedMonster.GetComponent<MonsterOasisIA>().win = true;
			GameObject.FindGameObjectWithTag("symbolMeca").GetComponent<SymbolParserWindows>().OnActive(false);
			ToggleMemo(false);
			Type = 0;
			GetComponent<MapGetter>().Map.SetActive(true);
		}

	}

	void Purification_2()
	{
		if (lastClickedMonster.GetComponent<MonsterOasisIA>() != null)
		{
			freezeAgi = false;
			freezeBordelBar = false;
			lastClickedMonster.GetComponent<MonsterOasisIA>().win = true;
			GameObject.FindGameObjectWithTag("symbolMeca").GetComponent<SymbolParserWindows>().OnActive(false);
			ToggleMemo(false);
			Type = 0;
			GetComponent<MapGetter>().Map.SetActive(true);
		}

	}

	void Purification_3()
	{
		if (lastClickedMonster.GetComponent<MonsterOasisIA>() != null)
		{
			freezeAgi = false;
			freezeBordelBar = false;
			lastClickedMonster.GetComponent<MonsterOasisIA>().win = true;
			GameObject.FindGameObjectWithTag("symbolMeca").GetComponent<SymbolParserWindows>().OnActive(false);
			ToggleMemo(false);
			Type = 0;
			GetComponent<MapGetter>().Map.SetActive(true);
		}

	}

	void Gavage_1()
	{
		if (lastClickedMonster.GetComponent<MonsterOasisIA>() != null)
		{
			freezeAgi = false;
			freezeBordelBar = false;
			lastClickedMonster.GetComponent<MonsterOasisIA>().win = true;
			GameObject.FindGameObjectWithTag("symbolMeca").GetComponent<SymbolParserWindows>().OnActive(false);
			ToggleMemo(false);
			Type = 0;
			GetComponent<MapGetter>().Map.SetActive(true);
		}

	}

	void Gavage_2()
	{
		if (lastClickedMonster.GetComponent<MonsterOasisIA>() != null)
		{
			freezeAgi = false;
			freezeBordelBar = false;
			lastClickedMonster.GetComponent<MonsterOasisIA>().win = true;
			GameObject.FindGameObjectWithTag("symbolMeca").GetComponent<SymbolParserWindows>().OnActive(false);
			ToggleMemo(false);
			Type = 0;
			GetComponent<MapGetter>().Map.SetActive(true);
		}

	}

	void Gavage_3()
	{
		if (lastClickedMonster.GetComponent<MonsterOasisIA>() != null)
		{
			freezeAgi = false;
			freezeBordelBar = false;
			lastClickedMonster.GetComponent<MonsterOasisIA>().win = true;
			GameObject.FindGameObjectWithTag("symbolMeca").GetComponent<SymbolParserWindows>().OnActive(false);
			ToggleMemo(false);
			Type = 0;
			GetComponent<MapGetter>().Map.SetActive(true);
		}

	}

	void Apaisement_1()
	{
		if (lastClickedMonster.GetComponent<MonsterOasisIA>() != null)
		{
			freezeAgi = false;
			freezeBordelBar = false;
			lastClickedMonster.GetComponent<MonsterOasisIA>().win = true;
			GameObject.FindGameObjectWithTag("symbolMeca").GetComponent<SymbolParserWindows>().OnActive(false);
			ToggleMemo(false);
			Type = 0;
			GetComponent<MapGetter>().Map.SetActive(true);
		}

	}

	void Apaisement_2()
	{
		if (lastClickedMonster.GetComponent<MonsterOasisIA>() != null)
		{
			freezeAgi = false;
			freezeBordelBar = false;
			lastClickedMonster.GetComponent<MonsterOasisIA>().win = true;
			GameObject.FindGameObjectWithTag("symbolMeca").GetComponent<SymbolParserWindows>().OnActive(false);
			ToggleMemo(false);
			Type = 0;
			GetComponent<MapGetter>().Map.SetActive(true);
		}

	}

	void Apaisement_3()
	{
		if (lastClickedMonster.GetComponent<MonsterOasisIA>() != null)
		{
			freezeAgi = false;
			freezeBordelBar = false;
			lastClickedMonster.GetComponent<MonsterOasisIA>().win = true;
			GameObject.FindGameObjectWithTag("symbolMeca").GetComponent<SymbolParserWindows>().OnActive(false);
			ToggleMemo(false);
			Type = 0;
			GetComponent<MapGetter>().Map.SetActive(true);
		}


	}


	/// <summary>
	/// Checks one symbol of a three-symbol combination per call, for a monster carrying
	/// MonsterEtrangerIA. NbSymbolEntered picks the step. A symbol equal to that step's
	/// CombGen.RightSymb is stored and the step advances; any other symbol closes the task,
	/// unfreezes and wipes the stored symbols. After the third match the joined string is compared
	/// with RightCombination. For example, RightSymb_1 to 3 of Gavage_1, Mutisme_2 and Apaisement_1
	/// entered in that order give "Gavage_1 Mutisme_2 Apaisement_1".
	/// </summary>
	public void Etranger()
	{
		if (NbSymbolEntered == 0)
		{
			if (SymbolParserWindows.LastSymbol == GetComponent<CombGen>().RightSymb_1)
			{
				// FeedBackChoose is called before NbSymbolEntered++ because it reads the slot for
				// the current step; swapping the two would make it read the next, still unset
				// slot.
				SymbolEnterded1 = SymbolParserWindows.LastSymbol;
				FeedBackChoose();
				Whiteflash.GetComponent<SymbolFeedback>().SymbolFeed();
				NbSymbolEntered++;
				Debug.Log(SymbolEnterded1);
				Debug.Log(NbSymbolEntered + "Symboles entrés");
				// Ends the call; without the return, the step-1 block below would test this same
				// symbol against RightSymb_2.
				return;
			}
			else if (SymbolParserWindows.LastSymbol != GetComponent<CombGen>().RightSymb_1 || SymbolParserWindows.LastSymbol == GetComponent<CombGen>().RightSymb_2 || SymbolParserWindows.LastSymbol == GetComponent<CombGen>().RightSymb_3)
			{
				// Reached for any symbol other than RightSymb_1. The task closes, and WipeComb
				// puts the counter back to step 0.
				GameObject.Find("SymbolMecanichs").GetComponent<SymbolParserWindows>().OnActive(false);
				Debug.Log("Loupé");
				GetComponent<SymbolParserWindows>().Reset();
				Type = 0;
				GetComponent<MapGetter>().Map.SetActive(true);
				ButtonsRefresh();
				Defreeze();
				ToggleMemo(false);
				freezeAgi = false;
				freezeBordelBar = false;
				WipeComb();
				return;
			}
		}


		if (NbSymbolEntered == 1)
		{
			if (SymbolParserWindows.LastSymbol == GetComponent<CombGen>().RightSymb_2)
			{
				SymbolEnterded2 = SymbolParserWindows.LastSymbol;
				FeedBackChoose();
				Whiteflash.GetComponent<SymbolFeedback>().SymbolFeed();
				NbSymbolEntered++;
				Debug.Log(SymbolEnterded2);
				Debug.Log(NbSymbolEntered + "Symboles entrés");
				return;
			}
			else if (SymbolParserWindows.LastSymbol != GetComponent<CombGen>().RightSymb_2 || SymbolParserWindows.LastSymbol == GetComponent<CombGen>().RightSymb_1 || SymbolParserWindows.LastSymbol == GetComponent<CombGen>().RightSymb_3)
			{
				GameObject.Find("SymbolMecanichs").GetComponent<SymbolParserWindows>().OnActive(false);
				Debug.Log("Loupé");
				GetComponent<SymbolParserWindows>().Reset();
				Type = 0;
				GetComponent<MapGetter>().Map.SetActive(true);
				ButtonsRefresh();
				Defreeze();
				ToggleMemo(false);
				freezeAgi = false;
				freezeBordelBar = false;
				WipeComb();
				return;
			}
		}


		if (NbSymbolEntered == 2)
		{
			if (SymbolParserWindows.LastSymbol == GetComponent<CombGen>().RightSymb_3)
			{
				SymbolEnterded3 = SymbolParserWindows.LastSymbol;
				FeedBackChoose();
				Whiteflash.GetComponent<SymbolFeedback>().SymbolFeed();
				NbSymbolEntered++;
				Debug.Log(SymbolEnterded3);
				Debug.Log(NbSymbolEntered + "Symboles entrés");
				Debug.Log(SymbolEnterded1 + " " + SymbolEnterded2 + " " + SymbolEnterded3);
				EnteredCombination = SymbolEnterded1 + " " + SymbolEnterded2 + " " + SymbolEnterded3;

				// Each step has already matched its own RightSymb, so this test depends on
				// RightCombination being built with the same single-space format.
				if (EnteredCombination == GetComponent<CombGen>().RightCombination)
				{

					GameObject.FindGameObjectWithTag("symbolMeca").GetComponent<SymbolParserWindows>().OnActive(false);
					// The clicked monster must carry MonsterEtrangerIA. On success the stored
					// symbols are kept until the next WipeComb.
					lastClickedMonster.GetComponent<MonsterEtrangerIA>().win = true;
					GetComponent<SymbolParserWindows>().Reset();
					Type = 0;
					GetComponent<MapGetter>().Map.SetActive(true);
					ButtonsRefresh();
					Defreeze();
					ToggleMemo(false);
					freezeAgi = false;
					freezeBordelBar = false;
				}

				if (EnteredCombination != GetComponent<CombGen>().RightCombination)
				{
					GameObject.Find("SymbolMecanichs").GetComponent<SymbolParserWindows>().OnActive(false);
					Debug.Log("Loupé");
					GetComponent<SymbolParserWindows>().Reset();
					Type = 0;
					GetComponent<MapGetter>().Map.SetActive(true);
					ButtonsRefresh();
					Defreeze();
					ToggleMemo(false);
					freezeAgi = false;
					freezeBordelBar = false;
					WipeComb();
					ButtonsRefresh();
				}

				// Back to step 0 whether or not the combination matched.
				NbSymbolEntered = 0;
				return;

			}
			else if (SymbolParserWindows.LastSymbol != GetComponent<CombGen>().RightSymb_3 || SymbolParserWindows.LastSymbol == GetComponent<CombGen>().RightSymb_1 || SymbolParserWindows.LastSymbol == GetComponent<CombGen>().RightSymb_2)
			{
				// Wrong third symbol: the task closes and the stored symbols are wiped.
				GetComponent<SymbolParserWindows>().Reset();
				Type = 0;
				GetComponent<MapGetter>().Map.SetActive(true);
				ButtonsRefresh();
				Defreeze();
				ToggleMemo(false);
				freezeAgi = false;
				freezeBordelBar = false;
				WipeComb();
				return;
			}
		}
	}

	/// <summary>
	/// Triggers the feedback object matching the symbol stored for the current step:
	/// SymbolEnterded1 at step 0, SymbolEnterded2 at step 1, SymbolEnterded3 at step 2. A string
	/// that matches none of the twelve names, such as "None", triggers nothing.
	/// </summary>
	public void FeedBackChoose()
	{
		if (NbSymbolEntered == 0)
		{
			if (SymbolEnterded1 == "Mutisme_1")
			{
				Mutisme1.GetComponent<SymbolFeedback>().SymbolFeed();
			}
			else if 
			(SymbolEnterded1 == "Mutisme_2")
			{
				Mutisme2.GetComponent<SymbolFeedback>().SymbolFeed();
			}
			else if 
			(SymbolEnterded1 == "Mutisme_3")
			{
				Mutisme3.GetComponent<SymbolFeedback>().SymbolFeed();
			}
			else if
			(SymbolEnterded1 == "Gavage_1")
			{
				Gavage1.GetComponent<SymbolFeedback>().SymbolFeed();
			}
			else if
			(SymbolEnterded1 == "Gavage_2")
			{
				Gavage2.GetComponent<SymbolFeedback>().SymbolFeed();
			}
			else if
			(SymbolEnterded1 == "Gavage_3")
			{
				Gavage3.GetComponent<SymbolFeedback>().SymbolFeed();
			}
			else if 
			(SymbolEnterded1 == "Apaisement_1")
			{
				Apaisement1.GetComponent<SymbolFeedback>().SymbolFeed();
			}
			else if
			(SymbolEnterded1 == "Apaisement_2")
			{
				Apaisement2.GetComponent<SymbolFeedback>().SymbolFeed();
			}
			else if
			(SymbolEnterded1 == "Apaisement_3")
			{
				Apaisement3.GetComponent<SymbolFeedback>().SymbolFeed();
			}
			else if 
			(SymbolEnterded1 == "Purification_1")
			{
				Purification1.GetComponent<SymbolFeedback>().SymbolFeed();
			}
			else if 
			(SymbolEnterded1 == "Purification_2")
			{
				Purification2.GetComponent<SymbolFeedback>().SymbolFeed();
			}
			else if
			(SymbolEnterded1 == "Purification_3")
			{
				Purification3.GetComponent<SymbolFeedback>().SymbolFeed();
			}
		}

		if (NbSymbolEntered == 1)
		{
			if (SymbolEnterded2 == "Mutisme_1")
			{
				Mutisme1.GetComponent<SymbolFeedback>().SymbolFeed();
			}
			else if
			(SymbolEnterded2 == "Mutisme_2")
			{
				Mutisme2.GetComponent<SymbolFeedback>().SymbolFeed();
			}
			else if
			(SymbolEnterded2 == "Mutisme_3")
			{
				Mutisme3.GetComponent<SymbolFeedback>().SymbolFeed();
			}
			else if
			(SymbolEnterded2 == "Gavage_1")
			{
				Gavage1.GetComponent<SymbolFeedback>().SymbolFeed();
			}
			else if
			(SymbolEnterded2 == "Gavage_2")
			{
				Gavage2.GetComponent<SymbolFeedback>().SymbolFeed();
			}
			else if
			(SymbolEnterded2 == "Gavage_3")
			{
				Gavage3.GetComponent<SymbolFeedback>().SymbolFeed();
			}
			else if
			(SymbolEnterded2 == "Apaisement_1")
			{
				Apaisement1.GetComponent<SymbolFeedback>().SymbolFeed();
			}
			else if
			(SymbolEnterded2 == "Apaisement_2")
			{
				Apaisement2.GetComponent<SymbolFeedback>().SymbolFeed();
			}
			else if
			(SymbolEnterded2 == "Apaisement_3")
			{
				Apaisement3.GetComponent<SymbolFeedback>().SymbolFeed();
			}
			else if
			(SymbolEnterded2 == "Purification_1")
			{
				Purification1.GetComponent<SymbolFeedback>().SymbolFeed();
			}
			else if
			(SymbolEnterded2 == "Purification_2")
			{
				Purification2.GetComponent<SymbolFeedback>().SymbolFeed();
			}
			else if
			(SymbolEnterded2 == "Purification_3")
			{
				Purification3.GetComponent<SymbolFeedback>().SymbolFeed();
			}
		}

		if (NbSymbolEntered == 2)
		{
			if (SymbolEnterded3 == "Mutisme_1")
			{
				Mutisme1.GetComponent<SymbolFeedback>().SymbolFeed();
			}
			else if
			(SymbolEnterded3 == "Mutisme_2")
			{
				Mutisme2.GetComponent<SymbolFeedback>().SymbolFeed();
			}
			else if
			(SymbolEnterded3 == "Mutisme_3")
			{
				Mutisme3.GetComponent<SymbolFeedback>().SymbolFeed();
			}
			else if
			(SymbolEnterded3 == "Gavage_1")
			{
				Gavage1.GetComponent<SymbolFeedback>().SymbolFeed();
			}
			else if
			(SymbolEnterded3 == "Gavage_2")
			{
				Gavage2.GetComponent<SymbolFeedback>().SymbolFeed();
			}
			else if
			(SymbolEnterded3 == "Gavage_3")
			{
				Gavage3.GetComponent<SymbolFeedback>().SymbolFeed();
			}
			else if
			(SymbolEnterded3 == "Apaisement_1")
			{
				Apaisement1.GetComponent<SymbolFeedback>().SymbolFeed();
			}
			else if
			(SymbolEnterded3 == "Apaisement_2")
			{
				Apaisement2.GetComponent<SymbolFeedback>().SymbolFeed();
			}
			else if
			(SymbolEnterded3 == "Apaisement_3")
			{
				Apaisement3.GetComponent<SymbolFeedback>().SymbolFeed();
			}
			else if
			(SymbolEnterded3 == "Purification_1")
			{
				Purification1.GetComponent<SymbolFeedback>().SymbolFeed();
			}
			else if
			(SymbolEnterded3 == "Purification_2")
			{
				Purification2.GetComponent<SymbolFeedback>().SymbolFeed();
			}
			else if
			(SymbolEnterded3 == "Purification_3")
			{
				Purification3.GetComponent<SymbolFeedback>().SymbolFeed();
			}
		}



	}








	/// <summary>
	/// "None" is the same marker Oasis treats as no symbol. Resetting NbSymbolEntered sends the
	/// next Etranger call to step 0.
	/// </summary>
	public void WipeComb()
	{
		SymbolEnterded1 = "None";
		SymbolEnterded2 = "None";
		SymbolEnterded3 = "None";
		EnteredCombination = "None";
		NbSymbolEntered = 0;

	}

	/// <summary>
	/// Shows or hides the memo canvas, which also starts or stops Update's timing, and keeps the
	/// pause button in the opposite state. Memo is looked up by tag if not yet cached, so this
	/// works before Update has run.
	/// </summary>
	public void ToggleMemo(bool toggle)
	{

		if(!Memo)
		{
			Memo = GameObject.FindGameObjectWithTag("SymbolMemo");
		}

		Memo.GetComponent<Canvas>().enabled = toggle;
		if (toggle == false)
		{
			PauseButton.SetActive(true);
		}
		if (toggle == true)
		{
			PauseButton.SetActive(false);
		}
	}

	/// <summary>
	/// Recomputes the symbol panel. It hides the three Combutton objects and makes the four titles
	/// invisible. Then, only for a COMB or PUZZLE task on a MonsterOasisIA monster, it activates
	/// each CombGen button that its family's experience unlocks, dims every button to 0.25, and
	/// raises the family matching the monster's TypeMO to full alpha. For example, TypeMO 2 with
	/// xpMutisme 5 leaves the Mutisme title, Mutisme_1 and Mutisme_2 at alpha 1, and every other
	/// button and title at 0.25.
	/// </summary>
	public void ButtonsRefresh()
	{
		GameObject[] Buttons = GetComponent<CombGen>().Buttons;
		Combutton1.SetActive(false);
		Combutton2.SetActive(false);
		Combutton3.SetActive(false);

		NoAlphaButton(PurificationTitle);
		NoAlphaButton(GavageTitle);
		NoAlphaButton(MutismeTitle);
		NoAlphaButton(ApaisementTitle);

		foreach (GameObject Button in Buttons)
		{
			if (Type == (int)SymbolTaskType.COMB || Type == (int)SymbolTaskType.PUZZLE)
			{

				if (lastClickedMonster != null && lastClickedMonster.GetComponent<MonsterOasisIA>() != null)
				{
					// Level-1 buttons are always activated.
					if (Button.name == "Purification_1" || Button.name == "Mutisme_1" || Button.name == "Apaisement_1" || Button.name == "Gavage_1")
					{
						Button.SetActive(true);
					}
					else if (Button.name == "Purification_2")
					{

						// A level-2 or level-3 button below its threshold is not deactivated here,
						// so it keeps whatever active state it already had.
						if (xpPurif >= 3)
						{
							Button.SetActive(true);
						}

					}

					else if (Button.name == "Purification_3")
					{
						if (xpPurif >= 10)
						{
							Button.SetActive(true);
						}

					}

					else if (Button.name == "Mutisme_2")
					{
						if (xpMutisme >= 3)
						{
							Button.SetActive(true);
						}

					}

					else if (Button.name == "Mutisme_3")
					{
						if (xpMutisme >= 10)
						{
							Button.SetActive(true);
						}

					}

					else if (Button.name == "Apaisement_2")
					{
						if (xpApaisement >= 3)
						{
							Button.SetActive(true);
						}

					}

					else if (Button.name == "Apaisement_3")
					{
						if (xpApaisement >= 10)
						{
							Button.SetActive(true);
						}

					}

					else if (Button.name == "Gavage_2")
					{
						if (xpGavage >= 3)
						{
							Button.SetActive(true);
						}

					}

					else if (Button.name == "Gavage_3")
					{
						if (xpGavage >= 10)
						{
							Button.SetActive(true);
						}

					}
					else
					{
						// Names other than the twelve symbols are deactivated.
						Button.SetActive(false);

					}
					// Every button starts dimmed; the family block below may raise it to full
					// alpha.
					LowAlphaButton(Button);
					// The titles are set again on each pass of the loop, and the end state is the
					// same as setting them once. A TypeMO outside 1 to 4 leaves every title at
					// alpha 0 and every button at 0.25.
					if (lastClickedMonster.GetComponent<MonsterOasisIA>().TypeMO == 1)
					{
						FullAlphaButton(PurificationTitle);
						LowAlphaButton(MutismeTitle);
						LowAlphaButton(ApaisementTitle);
						LowAlphaButton(GavageTitle);
						// Opacity follows the activation thresholds: below 3 only level 1, from 3
						// to 9 levels 1 and 2, and at 10 or more all three.
						if (xpPurif < 3)
						{
							if (Button.name == "Purification_1")
							{
								FullAlphaButton(Button);
							}
						}
						else if (xpPurif >= 3 && xpPurif < 10)
						{
							if (Button.name == "Purification_1")
							{
								FullAlphaButton(Button);
							}

							if (Button.name == "Purification_2")
							{
								FullAlphaButton(Button);
							}
						}
						else if (xpPurif >= 10)
						{
							if (Button.name == "Purification_1")
							{
								FullAlphaButton(Button);
							}

							if (Button.name == "Purification_2")
							{
								FullAlphaButton(Button);
							}

							if (Button.name == "Purification_3")
							{
								FullAlphaButton(Button);
							}

						}

					}
					if (lastClickedMonster.GetComponent<MonsterOasisIA>().TypeMO == 2)
					{
						FullAlphaButton(MutismeTitle);
						LowAlphaButton(PurificationTitle);
						LowAlphaButton(ApaisementTitle);
						LowAlphaButton(GavageTitle);
						if (xpMutisme < 3)
						{
							if (Button.name == "Mutisme_1")
							{
								FullAlphaButton(Button);
							}
						}
						else if (xpMutisme >= 3 && xpMutisme < 10)
						{
							if (Button.name == "Mutisme_1")
							{
								FullAlphaButton(Button);
							}
							if (Button.name == "Mutisme_2")
							{
								FullAlphaButton(Button);
							}
						}
						else if (xpMutisme >= 10)
						{
							if (Button.name == "Mutisme_1")
							{
								FullAlphaButton(Button);
							}

							if (Button.name == "Mutisme_2")
							{
								FullAlphaButton(Button);
							}

							if (Button.name == "Mutisme_3")
							{
								FullAlphaButton(Button);
							}

						}
					}
					if (lastClickedMonster.GetComponent<MonsterOasisIA>().TypeMO == 3)
					{
						FullAlphaButton(ApaisementTitle);
						LowAlphaButton(MutismeTitle);
						LowAlphaButton(PurificationTitle);
						LowAlphaButton(GavageTitle);
						if (xpApaisement < 3)
						{
							if (Button.name == "Apaisement_1")
							{
								FullAlphaButton(Button);
							}
						}
						else if (xpApaisement >= 3 && xpApaisement < 10)
						{
							if (Button.name == "Apaisement_1")
							{
								FullAlphaButton(Button);
							}

							if (Button.name == "Apaisement_2")
							{
								FullAlphaButton(Button);
							}
						}
						else if (xpApaisement >= 10)
						{
							if (Button.name == "Apaisement_1")
							{
								FullAlphaButton(Button);
							}

							if (Button.name == "Apaisement_2")
							{
								FullAlphaButton(Button);
							}

							if (Button.name == "Apaisement_3")
							{
								FullAlphaButton(Button);
							}

						}

					}
					if (lastClickedMonster.GetComponent<MonsterOasisIA>().TypeMO == 4)
					{
						FullAlphaButton(GavageTitle);
						LowAlphaButton(MutismeTitle);
						LowAlphaButton(ApaisementTitle);
						LowAlphaButton(PurificationTitle);
						if (xpGavage < 3)
						{
							if (Button.name == "Gavage_1")
							{
								FullAlphaButton(Button);
							}
						}
						else if (xpGavage >= 3 && xpGavage < 10)
						{
							if (Button.name == "Gavage_1")
							{
								FullAlphaButton(Button);
							}

							if (Button.name == "Gavage_2")
							{
								FullAlphaButton(Button);
							}
						}
						else if (xpGavage >= 10)
						{
							if (Button.name == "Gavage_1")
							{
								FullAlphaButton(Button);
							}

							if (Button.name == "Gavage_2")
							{
								FullAlphaButton(Button);
							}

							if (Button.name == "Gavage_3")
							{
								FullAlphaButton(Button);
							}

						}
					}

				}
			}
		}

	}

	/// <summary>
	/// Only the alpha channel changes and RGB keeps its value; the object needs a UI Image.
	/// </summary>
	public void FullAlphaButton(GameObject Button)
	{

		Color alpha = Button.GetComponent<UnityEngine.UI.Image>().color;
		alpha.a = 1;
		Button.GetComponent<UnityEngine.UI.Image>().color = alpha;
		Debug.Log("Full " + Button.name);
	}

	/// <summary>
	/// Dimmed state that ButtonsRefresh gives to every button and to the titles outside the
	/// monster's family.
	/// </summary>
	public void LowAlphaButton(GameObject Button)
	{
		Color alpha = Button.GetComponent<UnityEngine.UI.Image>().color;
		alpha.a = 0.25f;
		Button.GetComponent<UnityEngine.UI.Image>().color = alpha;
	}

	/// <summary>
	/// Alpha 0 makes the image invisible while the object stays active; ButtonsRefresh applies it
	/// to all titles before choosing their opacity.
	/// </summary>
	public void NoAlphaButton(GameObject Button)
	{
		Color alpha = Button.GetComponent<UnityEngine.UI.Image>().color;
		alpha.a = 0f;
		Button.GetComponent<UnityEngine.UI.Image>().color = alpha;

	}

}
