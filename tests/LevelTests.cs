/*
 * Drives level 1 through the game's own scripts, starting from the state the GameTest base resets.
 * Time moves only through Engine.Step, one frame per call, or Host.Wait, while Host.Click and
 * Host.Run stand in for the player's clicks, keys and swipes. State is read back from objects
 * looked up by name, from Spawning's six per-room monster lists fetched by reflection, and from
 * the playing and posted sound events. The tests treat 240 minus Clock as the seconds spent in the
 * level, which is how the spawning test reaches its timed events.
 */
using System.Collections.Generic;
using System.Linq;
using Fabric;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Level 1, the house: rooms, spawning, agitation and defeat, spectres, pause.</summary>
public class LevelTests : GameTest
{
    static CameraSlider Slider { get { return Get<CameraSlider>("CameraSlider"); } }
    /// <summary>
    /// A monster counts as shown when the MESH object of its MonsterOasisIA child is active by
    /// itself; activeSelf ignores whether its parents are active.
    /// </summary>
    static bool Shown(GameObject mop) { return mop.GetComponentInChildren<MonsterOasisIA>().MESH.activeSelf; }
    /// <summary>
    /// Each room's map token is a CanvasGroup whose alpha is 1 for the room on screen and 0 for the
    /// others, as the first test checks.
    /// </summary>
    static float Token(int r) { return Get<CanvasGroup>("TokenRoom" + r).alpha; }
    static float Clock { get { return Get<TimerScript>("Clock_Needle").TimeSeconds; } }
    /// <summary>
    /// Copies made by Instantiate carry the name with (Clone) appended, so this counts the copies
    /// of a prefab such as MEP or SpectreNoir.
    /// </summary>
    static int Clones(string name) { return Engine.FindAll(name + "(Clone)").Length; }

    /// <summary>
    /// The slider's currentIndex counts rooms from 0, so index 1 is room 2, with Camera2 and
    /// TokenRoom2.
    /// </summary>
    [Fact]
    public void RoomsFollowKeysSwipesAndMapButtonsWithTheirTokensMonstersAndSounds()
    {
        StartTitle();
        Engine.LoadScene(4);
        Engine.Step(Dt);
        // A monster clicked while the map is still full size leaves the grid closed; the click on
        // MO_Goinfre at the end, after the map has shrunk, opens it.
        Host.Click("MO_Sale");
        Assert.False(Get<SymbolParserWindows>("SymbolMecanichs").activeBool);
        Assert.True(Room(1).All(Shown));
        Assert.DoesNotContain(Room(2), Shown);
        Assert.Equal(new[] { 1f, 0, 0, 0, 0, 0 }, Enumerable.Range(1, 6).Select(Token));
        while (ClickOnRoom.mapOn) Engine.Step(Dt);
        // The map counts as shrunk once it is within 100 units of MinimapPlacement, after the loop
        // has run until ClickOnRoom.mapOn drops.
        Assert.True(Vector3.Distance(GameObject.Find("map").transform.position, GameObject.Find("MinimapPlacement").transform.position) < 100);

        Host.Run("key RightArrow");
        Host.Wait(0.3f);
        Assert.Equal(1, Slider.currentIndex);
        Assert.Equal(GameObject.Find("Camera2").transform.position, Camera.main.transform.position);
        Assert.Equal(1f, Token(2));
        Assert.Equal(0f, Token(1));
        Assert.True(Room(2).All(Shown));
        Assert.DoesNotContain(Room(1), Shown);
        // Going from room 1 to room 2 swaps Cave for Cuisine, while Oasis keeps playing across
        // rooms.
        Assert.Contains("Cuisine", FabricManager.Instance.playing);
        Assert.DoesNotContain("Cave", FabricManager.Instance.playing);
        Assert.Contains("Oasis", FabricManager.Instance.playing);

        // Two presses in a row from index 1 end on index 2, not 3.
        Host.Run("key RightArrow");
        Host.Run("key RightArrow");
        Assert.Equal(2, Slider.currentIndex);
        Host.Run("key DownArrow");
        Assert.Equal(4, Slider.currentIndex);
        // Salon_Loop follows index 2, room 3: it stops when Down leaves for index 4 and plays
        // again after Up returns.
        Assert.DoesNotContain("Salon_Loop", FabricManager.Instance.playing);
        Host.Run("key UpArrow");
        Assert.Equal(2, Slider.currentIndex);
        Assert.Contains("Salon_Loop", FabricManager.Instance.playing);
        Host.Run("key LeftArrow");
        Host.Run("key DownArrow");
        Assert.Equal(3, Slider.currentIndex);
        Host.Run("key LeftArrow");
        Assert.Equal(3, Slider.currentIndex);
        Host.Wait(0.3f);
        // A swipe passes a screen offset: (-100, -100) moves from index 3 to 4, and (100, -100)
        // from 4 to 2.
        Host.Run("swipe -100 -100");
        Assert.Equal(4, Slider.currentIndex);
        Host.Wait(0.3f);
        Host.Run("swipe 100 -100");
        Assert.Equal(2, Slider.currentIndex);

        // after a map button, the keys go on from the room it showed
        Host.Click("room5");
        // The room5 button leaves the index at 4, so Right gives 5, which is room 6.
        Host.Run("key RightArrow");
        Assert.Equal(5, Slider.currentIndex);
        Host.Click("room6");
        Host.Wait(0.3f);
        Assert.Equal(GameObject.Find("Camera6").transform.position, Camera.main.transform.position);
        Assert.Equal(1f, Token(6));
        Assert.Contains("Salledebain", FabricManager.Instance.playing);
        Assert.True(Room(6).All(Shown));

        // Once this click has opened the grid, the arrow keys still move the slider: Left goes
        // from 5 to 4.
        Host.Click("MO_Goinfre");
        Assert.True(Get<SymbolParserWindows>("SymbolMecanichs").activeBool);
        Host.Run("key LeftArrow");
        Assert.Equal(5, Slider.currentIndex);
    }

    /// <summary>
    /// Walks the level clock to an MEP near 45 s and a SpectreNoir near 60 s, and forces one more
    /// of each by raising a pressure counter. At 93.5 s it checks that two seconds with the grid
    /// open add no MEP.
    /// </summary>
    [Fact]
    public void SpawningFollowsItsTimersAndThePressureButNotWhileTheGridIsOpen()
    {
        StartLevel();
        // Ten monsters start in the house, 2, 2, 2, 1, 2 and 1 for rooms 1 to 6. Room 1 holds
        // MOP_Sale and then MOP_Bruyant.
        Assert.Equal(new[] { 2, 2, 2, 1, 2, 1 }, Enumerable.Range(1, 6).Select(r => Room(r).Count));
        Assert.Equal(new[] { "MOP_Sale", "MOP_Bruyant" }, Room(1).Select(m => m.name.Replace("(Clone)", "")));
        // Agitation is frozen so that no monster turns angry, because anger would add to
        // MonstreOasisActifs, which the test sets by hand.
        Tasks.freezeAgi = true;
        while (Clock > 240 - 44.9f) Engine.Step(Dt);
        // There is no MEP at 44.9 s and one after 0.2 s more, so the first comes between 44.9 and
        // about 45.1 s, listed in exactly one room.
        Assert.Equal(0, Clones("MEP"));
        Host.Wait(0.2f);
        Assert.Equal(1, Clones("MEP"));
        Assert.Equal(1, Enumerable.Range(1, 6).Count(r => Room(r).Any(m => m.name == "MEP(Clone)")));

        // A counter of 4 makes the next frame add a second MEP and leaves 1, so that spawn takes 3
        // off the counter.
        Spawner.MonstreOasisActifs = 4;
        Engine.Step(Dt);
        Assert.Equal(2, Clones("MEP"));
        Assert.Equal(1, Spawner.MonstreOasisActifs);

        while (Clock > 240 - 60.1f) Engine.Step(Dt);
        Assert.Equal(1, Clones("SpectreNoir"));
        Assert.Equal(1, Spawner.SpectreSpawned);
        GameObject exclamation = GameObject.Find("Exclamation(Clone)");
        // The exclamation sits on RedScreen, is still there 0.9 s later and is destroyed 3 s after
        // that.
        Assert.Equal(GameObject.Find("RedScreen").transform.position, exclamation.transform.position);
        Host.Wait(0.9f);
        Assert.Equal(GameObject.Find("RedScreen").transform.position, exclamation.transform.position);
        Host.Wait(3f);
        Assert.True(exclamation == null);

        // A counter of 7 yields one more spectre and leaves 2, so this counter loses 5 per
        // spectre.
        Spawner.MonstreOasisActifsEtEtranger = 7;
        Engine.Step(Dt);
        Assert.Equal(2, Clones("SpectreNoir"));
        Assert.Equal(2, Spawner.MonstreOasisActifsEtEtranger);

        while (Clock > 240 - 93.5f) Engine.Step(Dt);
        // Picks the first room whose static spectreInRoomN flag, read by reflection, is false and
        // which holds at least one MOP.
        int calm = Enumerable.Range(1, 6).First(r => !(bool)typeof(SpectreEnter).GetField("spectreInRoom" + r).GetValue(null) && Room(r).Any(m => m.tag == "MOP"));
        Host.Click("room" + calm);
        int foreign = Clones("MEP");
        // The MOP's first child takes the click that opens the grid.
        Host.Click(Room(calm).First(m => m.tag == "MOP").transform.GetChild(0).gameObject);
        Assert.True(Get<SymbolParserWindows>("SymbolMecanichs").activeBool);
        Host.Wait(2f);
        Assert.Equal(foreign, Clones("MEP"));
    }

    /// <summary>
    /// Takes one monster in room 4 to anger, then fills the mess bar until scene 8 loads.
    /// </summary>
    [Fact]
    public void AgitationFillsTheBarsAndTheMessBarUntilDefeat()
    {
        StartLevel();
        GameObject mop = Room(4)[0];
        MenaceBar bar = mop.GetComponentInChildren<MenaceBar>();
        MonsterOasisIA monster = mop.GetComponentInChildren<MonsterOasisIA>();
        float menace = bar.myMenace;
        Engine.Step(Dt);
        // One frame adds exactly 1 to the menace, whatever Dt is.
        Assert.Equal(menace + 1, bar.myMenace);
        // The material index is (int)(4 × menace / MenaceMax): a menace at 60% of the maximum
        // gives Menace2, and a full one gives Menace4.
        Assert.Equal("Menace" + (int)(4 * bar.myMenace / bar.MenaceMax), bar.renderer.material.name);
        int active = Spawner.MonstreOasisActifs;
        float on = Get<BordelBar>("Bar").MonsterOn;
        Assert.Equal(0f, Get<CanvasGroup>("RedRoom4").alpha);
        // A full menace makes the monster angry within 0.1 s and raises MonstreOasisActifs and
        // MonsterOn by 1. A second later the counter has not grown again, so each anger counts
        // once.
        bar.myMenace = bar.MenaceMax;
        Host.Wait(0.1f);
        Assert.True(monster.angry);
        Assert.Equal("Menace4", bar.renderer.material.name);
        Assert.Equal(active + 1, Spawner.MonstreOasisActifs);
        Assert.Equal(on + 1, Get<BordelBar>("Bar").MonsterOn);
        Assert.Equal(0.3f, Get<CanvasGroup>("RedRoom4").alpha);
        Host.Wait(1f);
        Assert.Equal(active + 1, Spawner.MonstreOasisActifs);
        // an angry monster turns about its spot
        Assert.NotEqual(mop.transform.position.x, monster.transform.position.x);
        // The angry monster leaves the room entry's x but stays between 0.01 and 2 units from it.
        Assert.InRange(Vector3.Distance(mop.transform.position, monster.transform.position), 0.01f, 2f);

        // BarAmount is static: it grows while MonsterOn is above 0 and shrinks within one frame
        // once MonsterOn is 0.
        float amount = BordelBar.BarAmount;
        Host.Wait(1f);
        Assert.True(BordelBar.BarAmount > amount);
        Get<BordelBar>("Bar").MonsterOn = 0;
        amount = BordelBar.BarAmount;
        Engine.Step(Dt);
        Assert.True(BordelBar.BarAmount < amount);

        // With three monsters on and the bar at 0.9999, a tenth of a second loads scene 8 and
        // saves the score of 300 over the stored 100.
        Get<ScoreSave>("ScoreSave").scoreLevel1 = 100;
        Get<Scoring>("ScoreManager").Score = 300;
        Get<BordelBar>("Bar").MonsterOn = 3;
        BordelBar.BarAmount = 0.9999f;
        // Oasis is posted first, so its absence afterwards shows that the defeat stopped it.
        FabricManager.Instance.PostEvent("Oasis");
        Host.Wait(0.1f);
        Assert.Equal(8, Application.loadedLevel);
        Assert.Equal(300, Get<ScoreSave>("ScoreSave").scoreLevel1);
        Assert.DoesNotContain("Oasis", FabricManager.Instance.playing);

        // A second run from the title, with rooms 2 to 6 emptied, also reaches scene 8 within two
        // frames and leaves a saved 5000 unchanged.
        StartTitle();
        Engine.LoadScene(4);
        Engine.Step(Dt);
        for (int r = 2; r <= 6; r++) Room(r).Clear();
        Get<ScoreSave>("ScoreSave").scoreLevel1 = 5000;
        Engine.Step(Dt);
        Engine.Step(Dt);
        Assert.Equal(8, Application.loadedLevel);
        Assert.Equal(5000, Get<ScoreSave>("ScoreSave").scoreLevel1);
    }

    /// <summary>
    /// Puts a spectre by hand into room 1 and follows it as it lights the map point, enrages a MOP,
    /// moves, eats a monster, blocks the grid there and finally leaves.
    /// </summary>
    [Fact]
    public void SpectresHuntEatAndHauntTheRooms()
    {
        StartLevel();
        Tasks.freezeAgi = true;
        // Cancelling the spawner's invokes keeps its timed spawns out of the test.
        Spawner.CancelInvoke();
        Spawner.SpawningSpectre();
        // the spectre in the cave, room 1, where Spawning puts its first choice
        const int room = 1;
        GameObject spectre = GameObject.Find("SpectreNoir(Clone)");
        // The spectre is taken out of whichever room list Spawning chose, added to room 1's list
        // and set on a room 1 spawn point.
        for (int r = 1; r <= 6; r++) Room(r).Remove(spectre);
        Room(room).Add(spectre);
        spectre.transform.position = GameObject.Find("Spawner4Room1").transform.position;
        Engine.Step(Dt);
        Engine.Step(Dt);
        // Two frames are enough for PointRoom1 to light, for spectreInRoom1 to be set and for one
        // MOP to be angry with a full menace.
        Assert.Equal(1f, Get<CanvasGroup>("PointRoom" + room).alpha);
        Assert.True((bool)typeof(SpectreEnter).GetField("spectreInRoom" + room).GetValue(null));
        GameObject prey = Room(room).First(m => m.tag == "MOP");
        Assert.True(prey.GetComponent<AngryScript>().GOangry);
        Assert.Equal(prey.GetComponentInChildren<MenaceBar>().MenaceMax, prey.GetComponentInChildren<MenaceBar>().myMenace);

        Vector3 start = spectre.transform.position;
        Host.Wait(1f);
        // A precision of 1 rounds both values to one decimal: at a speed of 100, for example, the
        // spectre should cover about 1 unit in the second.
        Assert.Equal(spectre.GetComponent<SpectreIA>().speed * 0.01f, Vector3.Distance(start, spectre.transform.position), 1);

        float on = Get<BordelBar>("Bar").MonsterOn;
        // The loop runs at most 900 frames, until the spectre reports a collision; exactly one MO
        // must then be marked ToDestroy.
        for (int i = 0; i < 900 && !spectre.GetComponent<SpectreIA>().collide; i++) Engine.Step(Dt);
        Assert.Contains("Spirit_Eat", FabricManager.Instance.posted);
        GameObject eaten = GameObject.FindGameObjectsWithTag("MO").Single(m => m.GetComponent<MonsterIA>().ToDestroy);
        GameObject eatenParent = eaten.GetComponent<MonsterIA>().parent;
        // Within 3.1 s the eaten monster's room entry leaves every list and its death clip plays.
        // MonsterOn drops only when the object is destroyed, after a further 1.7 s frame.
        Host.Wait(3.1f);
        Assert.DoesNotContain(eatenParent, Enumerable.Range(1, 6).SelectMany(Room));
        Assert.Equal("monster_all_death", eaten.GetComponent<Animation>().playingClip);
        Assert.Equal(on, Get<BordelBar>("Bar").MonsterOn);
        Engine.Step(1.7f);
        Assert.True(eaten == null);
        Assert.Equal(on - 1, Get<BordelBar>("Bar").MonsterOn);

        // In the haunted room a MOP click leaves the grid closed and moves the camera's local
        // position instead, which is still again after 0.6 s.
        Host.Click("room" + room);
        Host.Wait(0.3f);
        Vector3 camera = Camera.main.transform.localPosition;
        Host.Click(Room(room).First(m => m.tag == "MOP").transform.GetChild(0).gameObject);
        Assert.False(Get<SymbolParserWindows>("SymbolMecanichs").activeBool);
        Assert.NotEqual(camera, Camera.main.transform.localPosition);
        Host.Wait(0.6f);
        camera = Camera.main.transform.localPosition;
        Engine.Step(Dt);
        Assert.Equal(camera, Camera.main.transform.localPosition);

        // once the cave has no monster left, its spectre leaves it and another comes elsewhere
        for (int i = 0; i < 3000 && spectre != null; i++) Engine.Step(Dt);
        // The loop runs up to 3000 frames. The spectre is gone only once room 1 has no MOP, and
        // then exactly one SpectreNoir is listed across rooms 2 to 6.
        Assert.True(spectre == null);
        Assert.DoesNotContain(Room(room), m => m.tag == "MOP");
        GameObject next = Enumerable.Range(2, 5).SelectMany(Room).Single(m => m.name == "SpectreNoir(Clone)");

        // a spectre that crosses a room with no monster left lights its map point while inside only
        Assert.Empty(Room(room));
        // Setting the next spectre on room 1's spawn point lights PointRoom1 within two frames,
        // and moving it into room 2 puts it out again.
        next.transform.position = GameObject.Find("Spawner1Room1").transform.position;
        Engine.Step(Dt);
        Engine.Step(Dt);
        Assert.Equal(1f, Get<CanvasGroup>("PointRoom" + room).alpha);
        next.transform.position = GameObject.Find("Spawner1Room2").transform.position;
        Engine.Step(Dt);
        Engine.Step(Dt);
        Assert.Equal(0f, Get<CanvasGroup>("PointRoom" + room).alpha);
    }

    /// <summary>
    /// Pauses with an MEP and a spectre out, then checks that Continue undoes each frozen part.
    /// </summary>
    [Fact]
    public void PauseFreezesTheHouseAndContinueUndoesIt()
    {
        StartLevel();
        Spawner.SpawningMonstreEtranger();
        Spawner.SpawningSpectre();
        Engine.Step(Dt);
        Host.Click("PauseButton");
        Assert.Null(GameObject.Find("map"));
        Assert.True(Tasks.freezeAgi && Tasks.freezeBordelBar);
        // MO monsters stop through their Animation component, ME ones through their Animator, and
        // the spectre through a speed of 0.
        Assert.All(GameObject.FindGameObjectsWithTag("MO"), m => Assert.False(m.GetComponent<Animation>().enabled));
        Assert.All(GameObject.FindGameObjectsWithTag("ME"), m => Assert.False(m.GetComponent<Animator>().enabled));
        Assert.Equal(0f, GameObject.Find("SpectreNoir(Clone)").GetComponent<SpectreIA>().speed);
        Assert.Null(GameObject.Find("PauseButton"));
        Assert.NotNull(GameObject.Find("PauseCanvas"));
        Assert.True(Get<Text>("ObjectifSecondaireText").enabled);
        Assert.Equal(new[] { "Empecher les spectres noirs de manger plus de 5 monstres", "Détruire 4 spectres", "Chasser 5 monstres étrangers" },
            Enumerable.Range(1, 3).Select(i => GameObject.Find("ObjectifSecondaire" + i).GetComponent<Text>().text));
        float menace = Room(1)[0].GetComponentInChildren<MenaceBar>().myMenace;
        float amount = BordelBar.BarAmount;
        // A full second of pause leaves the menace of room 1's first monster and BarAmount
        // untouched; half a second after Continue the menace has grown.
        Host.Wait(1f);
        Assert.Equal(menace, Room(1)[0].GetComponentInChildren<MenaceBar>().myMenace);
        Assert.Equal(amount, BordelBar.BarAmount);

        Host.Click("ContinueButton");
        Assert.NotNull(GameObject.Find("map"));
        Assert.False(Tasks.freezeAgi || Tasks.freezeBordelBar);
        Assert.All(GameObject.FindGameObjectsWithTag("MO"), m => Assert.True(m.GetComponent<Animation>().enabled));
        Assert.All(GameObject.FindGameObjectsWithTag("ME"), m => Assert.True(m.GetComponent<Animator>().enabled));
        Assert.Equal(100f, GameObject.Find("SpectreNoir(Clone)").GetComponent<SpectreIA>().speed);
        Assert.NotNull(GameObject.Find("PauseButton"));
        Assert.Null(GameObject.Find("PauseCanvas"));
        Assert.Null(GameObject.Find("ObjectifSecondaire1"));
        Host.Wait(0.5f);
        Assert.True(Room(1)[0].GetComponentInChildren<MenaceBar>().myMenace > menace);
    }
}
