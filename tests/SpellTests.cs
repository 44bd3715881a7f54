/*
 * Drives level one through its spell mechanics and checks the results: score, menace bars, task
 * counters and whether the symbol window has closed. Each test opens a monster, traces symbols
 * through the host and steps the engine. The helpers keep every test on the same path: Open clicks
 * a monster and waits, and Trace draws the cells the parser itself holds for a symbol.
 * AssertClosed checks the state after any answer, and AssertFails wraps a wrong answer to check
 * the 0.1 bar penalty and the red screen.
 */
using System.Collections.Generic;
using System.Linq;
using Fabric;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Level 1, the spells: calming, the memo, chasing, spectre puzzles, the clock and victory.</summary>
public class SpellTests : GameTest
{
    /// <summary>
    /// Looked up again on every access rather than cached.
    /// </summary>
    static SymbolParserWindows Parser { get { return Get<SymbolParserWindows>("SymbolMecanichs"); } }
    /// <summary>
    /// True when the named memo button is itself active; this tells which level of a symbol the
    /// memo offers, e.g. Purification_2 shown and Purification_3 not.
    /// </summary>
    static bool Shown(string memoButton) { return Engine.FindAny(memoButton).activeSelf; }

    static void Open(GameObject monster)
    {
        Host.Click(monster);
        // Waits 0.3 s after the click; every Open here is followed by a trace or a check of the
        // opened window.
        Host.Wait(0.3f);
    }

    /// <summary>
    /// Draws the cell sequence the parser returns for the symbol name, so the trace is the parser's
    /// own shape for that symbol.
    /// </summary>
    static void Trace(string symbol) { Host.Draw(Parser.getSymbols(symbol).ToArray()); }
    /// <summary>
    /// This is the state after any answer, right or wrong: parser inactive, memo canvas disabled,
    /// map and pause button found again and Tasks.freezeAgi cleared.
    /// </summary>
    static void AssertClosed()
    {
        Assert.False(Parser.activeBool);
        Assert.False(Get<Canvas>("SymbolMemo").enabled);
        Assert.NotNull(GameObject.Find("map"));
        Assert.NotNull(GameObject.Find("PauseButton"));
        Assert.False(Tasks.freezeAgi);
    }

    /// <summary>A failure: the red screen, the mess bar up by 0.1, everything unfrozen and closed.</summary>
    static void AssertFails(System.Action answer)
    {
        // The bar is read before answering so the rise is measured from it; e.g. 0.3 before must
        // be 0.4 after, to two decimal places.
        float amount = BordelBar.BarAmount;
        answer();
        Engine.Step(Dt);
        Assert.Equal(amount + 0.1f, BordelBar.BarAmount, 2);
        Assert.True(Get<RedScreen>("RedScreen").displayRedScreen);
        AssertClosed();
        // Waits 1.1 s before returning, so callers can Open again straight after.
        Host.Wait(1.1f);
    }

    [Fact]
    public void CalmingMonstersRaisesExperienceAndEachKindOfFailureCostsTheBar()
    {
        StartLevel();
        GameObject sale = GameObject.Find("MO_Sale");
        MenaceBar bar = sale.GetComponent<MonsterOasisIA>().child.GetComponent<MenaceBar>();
        // Filling the menace to its maximum makes the Sale angry after a short wait; a calm then
        // counts as an active calm and scores 500.
        bar.myMenace = bar.MenaceMax;
        Host.Wait(0.1f);
        Assert.True(sale.GetComponent<MonsterOasisIA>().angry);
        Open(sale);
        Assert.True(Parser.activeBool);
        Assert.True(Get<Canvas>("SymbolMemo").enabled);
        Assert.Null(GameObject.Find("map"));
        Assert.Null(GameObject.Find("PauseButton"));
        Assert.False(sale.GetComponent<Animation>().enabled);
        // Before any experience is gained, only the first purification level is offered.
        Assert.True(Shown("Purification_1") && !Shown("Purification_2"));
        float menace = bar.myMenace;
        int score = Score;
        Trace("Purification_1");
        Engine.Step(Dt);
        Assert.Equal(score + 500, Score);
        // A purification lowers menace by between 345 and 350 from where it was.
        Assert.InRange(bar.myMenace, menace - 350, menace - 345);
        Assert.True(Get<SymbolFeedback>("Purification_1").DisplayFeedback);
        Assert.True(Get<SymbolFeedback>("Whiteflash").DisplayFeedback);
        Assert.Equal(1, Tasks.xpPurif);
        AssertClosed();

        // a calm monster's menace goes down too, but it was never counted active: no score
        Open(sale);
        menace = bar.myMenace;
        score = Score;
        Trace("Mutisme_1");
        Engine.Step(Dt);
        // Mutisme lowers menace by 700/6, about 116.7, with up to 5 of slack, and adds no score.
        Assert.InRange(bar.myMenace, menace - 700 / 6f, menace - 700 / 6f + 5);
        Assert.Equal(score, Score);

        Open(sale);
        Trace("Purification_1");
        Open(sale);
        Trace("Purification_1");
        Open(sale);
        Assert.True(Shown("Purification_2") && !Shown("Purification_3"));
        // Each Purification_2 adds 2 to xpPurif: the three level-one traces give 3, then 3 + 4 × 2
        // = 11, which unlocks Purification_3.
        for (int i = 0; i < 4; i++)
        {
            Trace("Purification_2");
            Open(sale);
        }
        Assert.Equal(11, Tasks.xpPurif);
        Assert.True(Shown("Purification_3"));

        // Three kinds of failure are each checked for the same 0.1 cost: a wrong symbol, a path
        // matching no symbol, and letting the window time out.
        AssertFails(() => Trace("Gavage_2"));
        Open(sale);
        AssertFails(() => Host.Run("draw 0,0 1,0"));
        Open(sale);
        AssertFails(() =>
        {
            // After 3.5 s the background alpha must be near 0.8 − 3.8/8 ≈ 0.325, to one decimal
            // place; 3.4 s more, 6.9 s in all, ends the attempt.
            Host.Wait(3.5f);
            Assert.Equal(0.8f - 3.8f / 8, GameObject.Find("CodeBackground(Clone)").GetComponent<GUITexture>().color.a, 1);
            Host.Wait(3.4f);
        });

        // the Sale on screen in room 4 is the one clicked and calmed, not room 1's
        Host.Click("room4");
        Host.Wait(0.3f);
        MenaceBar bar4 = Room(4)[0].GetComponentInChildren<MenaceBar>();
        bar4.myMenace = 600;
        Host.Run("click MO_Sale");
        Host.Wait(0.3f);
        // Room 1's menace is noted so it can be shown not to drop when room 4's Sale is calmed.
        menace = bar.myMenace;
        Trace("Purification_1");
        Engine.Step(Dt);
        Assert.True(bar4.myMenace < 500);
        Assert.True(bar.myMenace >= menace);
    }

    [Fact]
    public void MemoButtonsReplayTheirSymbolWhileTheCountWaits()
    {
        StartLevel();
        Open(GameObject.Find("MO_Sale"));
        float timer = Tasks.Timer;
        // Clicking a memo button sets Tasks.Freeze, and the timer holds still while the symbol is
        // replayed. The freeze is gone by 0.7 s, after which the timer runs again.
        Host.Click("Gavage_1");
        Assert.True(Tasks.Freeze);
        Host.Wait(0.2f);
        Assert.Equal(timer, Tasks.Timer);
        Host.Wait(0.5f);
        Assert.False(Tasks.Freeze);
        Host.Wait(0.5f);
        Assert.True(Tasks.Timer > timer);

        // once the memo is hidden, its buttons can't be clicked
        Trace("Purification_1");
        Host.Click("Gavage_1");
        Assert.False(Tasks.Freeze);
    }

    [Fact]
    public void ForeignMonsterIsChasedByItsCombinationInOrder()
    {
        StartLevel();
        // The foreign monster is spawned directly, and one step lets it appear.
        Spawner.SpawningMonstreEtranger();
        Engine.Step(Dt);
        GameObject me = GameObject.Find("ME");
        Open(me);
        string[] combination = { Get<CombiButton>("Combi1").SymbolName, Get<CombiButton>("Combi2").SymbolName, Get<CombiButton>("Combi3").SymbolName };
        Assert.Equal(3, combination.Distinct().Count());
        // The combination is three distinct level-one symbols, and the first button shows the
        // first symbol's sprite.
        Assert.All(combination, s => Assert.EndsWith("_1", s));
        Assert.Equal(combination[0], Get<Image>("Combi1").sprite.name);
        // Tracing the first symbol twice breaks the order. The window closes, the entered count
        // goes to 0 and the first entered symbol goes back to "None".
        Trace(combination[0]);
        Trace(combination[0]);
        Assert.False(Parser.activeBool);
        Assert.Equal(0, Tasks.NbSymbolEntered);
        Assert.Equal("None", Tasks.SymbolEnterded1);

        Open(me);
        // The combination is read again after reopening rather than reused.
        combination = new[] { Get<CombiButton>("Combi1").SymbolName, Get<CombiButton>("Combi2").SymbolName, Get<CombiButton>("Combi3").SymbolName };
        int score = Score;
        float on = Get<BordelBar>("Bar").MonsterOn;
        GameObject mep = me.GetComponent<MonsterEtrangerIA>().parent;
        // All three in order chase it. That gives 1000 points, its parent gone from every room,
        // one fewer monster on the bar and one chase counted.
        foreach (string symbol in combination) Trace(symbol);
        Engine.Step(Dt);
        Assert.Equal(score + 1000, Score);
        Assert.DoesNotContain(mep, Enumerable.Range(1, 6).SelectMany(Room));
        Assert.Equal(on - 1, Get<BordelBar>("Bar").MonsterOn);
        Assert.True(me == null);
        Assert.Equal(1, Get<ObjectifSecondaire>("ScoreManager").MonstreChasse);
    }

    /// <summary>
    /// Cell paths as "x,y" pairs on the 3×3 grid, keyed by puzzle number; the first cell is the
    /// start. The spectre test asserts PuzzleNumb is 1 or 2, so only those entries are drawn.
    /// </summary>
    static readonly Dictionary<int, string> PuzzlePaths = new Dictionary<int, string>
    {
        { 1, "1,1 0,1 0,0 0,1 1,0" },
        { 2, "0,0 1,0 1,1 1,0 2,1" },
        { 3, "1,2 0,1 0,0 0,1 2,0" },
        { 4, "0,2 0,1 0,0 0,1 1,2 2,2 1,2 1,1" },
        { 5, "2,0 1,1 1,2 1,1 1,2 1,1 0,0" },
        { 6, "1,1 1,0 0,0 1,0 2,1 2,2 2,1 1,2 0,2 1,2 2,0" },
        { 7, "2,0 1,1 0,1 1,1 0,2 1,1 2,2 1,1 1,0" },
        { 8, "2,0 1,1 0,1 1,1 0,2 1,1 2,2 1,1 1,0" },
    };

    [Fact]
    public void SpectreIsKilledByItsPuzzlePathOnly()
    {
        StartLevel();
        Spawner.SpawningSpectre();
        Engine.Step(Dt);
        GameObject spectre = GameObject.Find("SpectreNoir(Clone)");
        // Finds which of the six rooms holds the spectre so that room can be visited again at the
        // end.
        int room = Enumerable.Range(1, 6).First(r => Room(r).Contains(spectre));
        Open(spectre);
        PuzzleManager puzzle = Get<PuzzleManager>("SymbolMecanichs");
        Assert.InRange(puzzle.PuzzleNumb, 1, 2);
        Assert.True(Get<Image>("PuzzleImage").enabled);
        string[] cells = PuzzlePaths[puzzle.PuzzleNumb].Split(' ');
        // Reads x and y by character from a "x,y" string, e.g. "1,1" gives (1,1); this only holds
        // for single-digit coordinates.
        Vector2 start = new Vector2(cells[0][0] - '0', cells[0][2] - '0');
        Assert.Equal("start", Parser.getButton(start).GetComponent<GUITexture>().texture.name);
        float amount = BordelBar.BarAmount;
        // A path that does not begin on the start cell is ignored outright, leaving Path empty
        // with no penalty.
        Host.Run("draw 2,2 2,1");
        Assert.Empty(Parser.Path);
        // Start then last cell, skipping the middle, is a wrong answer: red screen, bar up 0.1 and
        // the start cell back to a dot.
        Host.Run("draw " + cells[0] + " " + cells[cells.Length - 1]);
        Engine.Step(Dt);
        Assert.True(Get<RedScreen>("RedScreen").displayRedScreen);
        Assert.Equal(amount + 0.1f, BordelBar.BarAmount, 2);
        Assert.Equal("dot", Parser.getButton(start).GetComponent<GUITexture>().texture.name);
        Host.Wait(1.1f);

        Open(spectre);
        cells = PuzzlePaths[puzzle.PuzzleNumb].Split(' ');
        int score = Score;
        int spawned = Spawner.SpectreSpawned;
        // The full path kills the spectre. Checked: 2000 points, one fewer spawned spectre, one
        // destroyed, the puzzle image hidden, every cell a dot and every room marker at zero
        // alpha.
        Host.Run("draw " + string.Join(" ", cells));
        Engine.Step(Dt);
        Assert.Equal(score + 2000, Score);
        Assert.True(spectre == null);
        Assert.DoesNotContain(spectre, Enumerable.Range(1, 6).SelectMany(Room));
        Assert.Equal(spawned - 1, Spawner.SpectreSpawned);
        Assert.Equal(1, Get<ObjectifSecondaire>("ScoreManager").SpectreDetruit);
        Assert.False(Get<Image>("PuzzleImage").enabled);
        Assert.All(new[] { 0, 1, 2 }.SelectMany(x => new[] { 0, 1, 2 }.Select(y => new Vector2(x, y))), c => Assert.Equal("dot", Parser.getButton(c).GetComponent<GUITexture>().texture.name));
        Assert.All(Enumerable.Range(1, 6), r => Assert.Equal(0f, Get<CanvasGroup>("PointRoom" + r).alpha));

        // the room is no longer haunted: its monster opens the grid again
        Host.Wait(1f);
        Host.Click("room" + room);
        // Opens the first child of the room's MOP-tagged object and expects an active grid with
        // Tasks.Type 1.
        Open(Room(room).First(m => m.tag == "MOP").transform.GetChild(0).gameObject);
        Assert.True(Parser.activeBool);
        Assert.Equal(1, Tasks.Type);
    }

    [Fact]
    public void ClockEndsTheDayWithTheObjectivesAndTheVictoryScore()
    {
        StartLevel();
        // Spawning is cancelled and both freeze flags set before the clock is run down.
        Spawner.CancelInvoke();
        Tasks.freezeAgi = Tasks.freezeBordelBar = true;
        TimerScript clock = Get<TimerScript>("Clock_Needle");
        while (clock.TimeSeconds > 180.1f) Engine.Step(Dt);
        Assert.Equal(1, clock.TimeStamp);
        Host.Wait(0.2f);
        Assert.Equal(2, clock.TimeStamp);
        // a quarter of the day, a quarter turn of the dial
        Assert.Equal(-90f, Engine.FindAny("Clock_Needle").transform.rotation.eulerAngles.z, 0);
        while (clock.TimeSeconds > 119.9f) Engine.Step(Dt);
        Assert.Equal(3, clock.TimeStamp);
        while (clock.TimeSeconds > 59.9f) Engine.Step(Dt);
        Assert.Equal(4, clock.TimeStamp);

        ObjectifSecondaire objectives = Get<ObjectifSecondaire>("ScoreManager");
        // Four spectres destroyed and a stored best of 1,000,000 set up the checks. The victory
        // must add 10000 + 10000 + 24000 to the score and leave the stored best at 1,000,000.
        objectives.SpectreDetruit = 4;
        Get<ScoreSave>("ScoreSave").scoreLevel1 = 1000000;
        int score = Score;
        FabricManager.Instance.PostEvent("Music_Ingame");
        while (Application.loadedLevel == 4) Engine.Step(Dt);
        Assert.Equal(9, Application.loadedLevel);
        Assert.Empty(FabricManager.Instance.playing);
        Assert.Equal(score + 10000 + 10000 + 24000, Score);
        ScoreSave save = Get<ScoreSave>("ScoreSave");
        // Objectives 1 and 2 are met, and objective 3 is not.
        Assert.True(save.level1Objectif1 && save.level1Objectif2 && !save.level1Objectif3);
        Assert.Equal(1000000, save.scoreLevel1);
        // One more step lets the score text show the final score.
        Engine.Step(Dt);
        Assert.Equal("Score : " + Score, Get<Text>("Score").text);
    }
}
