using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Base of the tests: a fresh engine and fresh game statics for each test, and host input helpers.</summary>
public abstract class GameTest
{
    protected const float Dt = Host.Dt;
    protected readonly List<string> logs = new List<string>();

    protected GameTest()
    {
        Engine.Reset();
        Engine.log = logs.Add;
        AudioManager.sound = AudioManager.music = true;
        Fabric.FabricManager.Instance.Stop(0);
        Fabric.FabricManager.Instance.posted.Clear();
        // the game's statics, as a fresh start of the game has them
        MenuButtons.timer = 0;
        WorldMapButton.levelSelected = 0;
        ClickOnRoom.mapOn = ClickOnRoom.scaling = true;
        MonsterOasisIA.map = MonsterEtrangerIA.map = SpectreIA.map = PauseButton.map = null;
        SpectreEnter.spectreInRoom1 = SpectreEnter.spectreInRoom2 = SpectreEnter.spectreInRoom3 = false;
        SpectreEnter.spectreInRoom4 = SpectreEnter.spectreInRoom5 = SpectreEnter.spectreInRoom6 = false;
        SymbolParserWindows.LastSymbol = SymbolParserTutorial.LastSymbol = null;
        Scenes.Register();
    }

    /// <summary>The title, as the game starts.</summary>
    protected static void StartTitle()
    {
        Engine.LoadScene(0);
        Engine.Step(Dt);
    }

    /// <summary>Level 1 entered from the title, run until the map has shrunk to the minimap.</summary>
    protected static void StartLevel()
    {
        StartTitle();
        Engine.LoadScene(4);
        while (ClickOnRoom.mapOn) Engine.Step(Dt);
    }

    /// <summary>The tutorial scene with its story held back, for what needs its grid.</summary>
    protected static SymbolParserTutorial TutorialGrid()
    {
        Engine.LoadScene(2);
        Get<TutorialManager>("TutorialManager").enabled = false;
        Engine.Step(Dt);
        return Get<SymbolParserTutorial>("SymbolParser");
    }

    protected static T Get<T>(string name) where T : class { return Engine.FindAny(name).GetComponent<T>(); }
    protected static SymbolTaskManager Tasks { get { return Get<SymbolTaskManager>("SymbolMecanichs"); } }
    protected static int Score { get { return Get<Scoring>("ScoreManager").Score; } }
    protected static Spawning Spawner { get { return Get<Spawning>("SpawnController"); } }
    protected static List<GameObject> Room(int r) { return (List<GameObject>)typeof(Spawning).GetField("MonsterList" + r).GetValue(Spawner); }

    protected static GameObject Make(string name, Transform parent = null)
    {
        GameObject go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent);
        return go;
    }
}
