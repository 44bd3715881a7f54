/*
 * Drives a fill-bar gauge from the static BarAmount: it drains while MonsterOn is zero, rises with
 * MonsterOn otherwise, and loads the defeat scene at 1. Each frame it polls the "symbolMeca"
 * object's SymbolTaskManager, pausing while freezeBordelBar is set and adding a penalty through
 * BordelUp when a symbol fails.
 */
using UnityEngine;
using UnityEngine.UI;

public class BordelBar : MonoBehaviour 
{
	public Image Bar;
	public static float BarAmount;
	public float BarAmountCheck;

	public float BarSpeedUp = 1;
	public float BarSpeedDown =1;
	public float MonsterOn;
	public float MonsterMax = 5;
	public float MonsterStop = 10;

	void Start()
	{
		BarAmount = 0;
	}

	void Update () 
	{
		if(!GameObject.FindGameObjectWithTag("symbolMeca").GetComponent<SymbolTaskManager>().freezeBordelBar)
		{
			if (MonsterOn == 0)
			{
				if (BarAmount >= 0)
				{
					Bar.fillAmount = BarAmount;
					// Drain is BarSpeedDown × 0.005 per second; a value pushed just below 0 is
					// clamped to 0 on the next frame.
					BarAmount -= BarSpeedDown * 0.005f * Time.deltaTime;
				}
				else
				{
					BarAmount = 0;
				}
			}
			if(MonsterOn > 0)
			{
				Bar.fillAmount = BarAmount;
				// Rise per second is BarSpeedUp × 0.002 × MonsterOn, with MonsterMax used above 5;
				// 3 monsters at speed 1 give 0.006/s, about 167 s from empty to full.
				if (MonsterOn <= 5) {
					BarAmount += BarSpeedUp * 0.002f * Time.deltaTime*MonsterOn;
				} else if (MonsterOn > 5) {
					BarAmount += BarSpeedUp * 0.002f * Time.deltaTime*MonsterMax;
				}
				if (BarAmount >= 1)
				{
					Debug.Log("GameOver1");
					GameOver();
				}
			}
		}

		// A failed symbol costs MonsterStop × 0.01 (0.1 by default) only when neither the current
		// nor the last task type is the puzzle.
		if (GameObject.FindGameObjectWithTag("symbolMeca").GetComponent<SymbolTaskManager>().Type != (int)SymbolTaskType.PUZZLE && GameObject.FindGameObjectWithTag("symbolMeca").GetComponent<SymbolParserWindows>().isSymbolFailed)   
		{
			if (GameObject.FindGameObjectWithTag("symbolMeca").GetComponent<SymbolTaskManager>().LastType != (int)SymbolTaskType.PUZZLE)
			{
				GameObject.FindGameObjectWithTag("RedScreen").GetComponent<RedScreen>().SymbolFail();
				BordelUp();
			}
			// These resets run for every non-puzzle failure, whether or not the penalty was
			// applied.
			GameObject.FindGameObjectWithTag("symbolMeca").GetComponent<SymbolTaskManager>().LastType = 0;
			GameObject.FindGameObjectWithTag("symbolMeca").GetComponent<SymbolTaskManager>().ButtonsRefresh();
			GameObject.FindGameObjectWithTag("symbolMeca").GetComponent<SymbolTaskManager>().Defreeze();
		}
		BarAmountCheck = BarAmount;

	}

	public void Failed(){
		GameObject.FindGameObjectWithTag("RedScreen").GetComponent<RedScreen>().SymbolFail();
		BordelUp();
		GameObject.FindGameObjectWithTag("symbolMeca").GetComponent<SymbolTaskManager>().Defreeze();
	}

	public void BordelDown()
	{
		BarAmount -= MonsterStop * 0.01f;
		if (BarAmount < 0) {
			BarAmount = 0;
		}
		Bar.fillAmount = BarAmount;
	}

	public void BordelUp()
	{
		// Only the lower bound is clamped; reaching 1 is caught by Update's game-over test, which
		// runs only while MonsterOn is positive and the bar isn't frozen.
		BarAmount += MonsterStop * 0.01f;
		if (BarAmount < 0) {
			BarAmount = 0;
		}
		Bar.fillAmount = BarAmount;
	}

	public void GameOver(){
		Fabric.FabricManager.Instance.Stop (0);

		// Scene index 4 keeps its best score in ScoreSave.scoreLevel1, overwritten only by a
		// strictly higher Score, before the defeat scene loads.
		if(Application.loadedLevel == 4 && GameObject.Find("ScoreSave").GetComponent<ScoreSave>().scoreLevel1 < GameObject.Find("ScoreManager").GetComponent<Scoring>().Score){

			GameObject.Find("ScoreSave").GetComponent<ScoreSave>().scoreLevel1 = GameObject.Find("ScoreManager").GetComponent<Scoring>().Score;


		}
		Application.LoadLevel("ScoreDefeat");
	}
}
