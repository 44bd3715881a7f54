/*
 * Builds the tutorial scene and two tool scenes. Tutorial lays out the level's six camera points,
 * a canvas of mostly inactive UI pieces, the first room's monster and menace bar, a tutorial grid
 * and a TutorialManager. Each of twelve story steps is first made with an object initializer that
 * holds its references; its non-null fields are then copied onto a new component of the same type
 * under the manager, added in list order. Recorder builds only a grid with a SymbolSaver, and
 * DebugHelpers builds a few objects that each carry helper scripts.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>TutorielGold and Tuto: the twelve story steps run in order by a TutorialManager.</summary>
    static void Tutorial()
    {
        // The line drawer keeps its default colour here; only its scale is set.
        GameObject cam = MainCamera(0, 0);
        cam.AddComponent<LineDrawer>().scale = 1;
        List<GameObject> cameras = new List<GameObject>();
        for (int r = 0; r < 6; r++)
        {
            Vector3 c = RoomCenter(r);
            cameras.Add(Obj("Camera" + (r + 1), null, c.x, c.y, -10));
        }

        GameObject canvas = Obj("Canvas");
        Text text = UIText("DialogText", canvas);
        Image fade = Obj("Fade", canvas).AddComponent<Image>();
        Image barBG = Obj("BordelBarBG", canvas).AddComponent<Image>();
        Image barFill = Obj("BordelBarFill", canvas).AddComponent<Image>();
        // Both bar images start hidden.
        barBG.enabled = barFill.enabled = false;
        // The clocks, memo buttons, combination buttons and map all start inactive.
        GameObject[] clocks = { Obj("Clock1", canvas, active: false), Obj("Clock2", canvas, active: false) };
        foreach (GameObject clock in clocks) clock.AddComponent<RectTransform>();
        GameObject clockSym = Obj("ClockSym", canvas, active: false), clockSymTick = Obj("ClockSymTick", canvas, active: false);
        GameObject[] memo = { Obj("MemoMutisme_1", canvas, active: false), Obj("MemoMutisme_2", canvas, active: false), Obj("MemoMutisme_3", canvas, active: false) };
        GameObject[] combi = { Obj("Combi1", canvas, active: false), Obj("Combi2", canvas, active: false), Obj("Combi3", canvas, active: false) };
        GameObject map = Obj("map", canvas, active: false);
        GameObject[] pointers = { Obj("Pointer1", map, active: false), Obj("Pointer2", map, active: false), Obj("Pointer3", map, active: false) };
        // Index 0 is null, so slots[1] and slots[2] line up with the names Slot2 and Slot3.
        Image[] slots = { null, Obj("Slot2", map, active: false).AddComponent<Image>(), Obj("Slot3", map, active: false).AddComponent<Image>() };
        Image room2 = Obj("Room2", map).AddComponent<Image>(), room3 = Obj("Room3", map).AddComponent<Image>();

        // the monster of the first room, its menace bar, and the others the story shows
        GameObject monster = Obj("Monster", null, -3, 0);
        monster.AddComponent<Animator>();
        // The mesh sits at the monster's world position (-3, 0) and starts inactive.
        GameObject mesh = Obj("MonsterMesh", monster, -3, 0, active: false);
        mesh.AddComponent<Renderer>();
        // The bar is not parented to the monster; it sits one unit above it at (-3, 1).
        GameObject bar = Obj("MenaceBar", null, -3, 1, active: false);
        bar.AddComponent<Renderer>();
        MenaceBarTutorial menace = bar.AddComponent<MenaceBarTutorial>();
        // The tutorial monster's menace maximum is 600.
        menace.MenaceMax = 600;
        menace.textures = new List<Material>();
        for (int i = 0; i < 5; i++) menace.textures.Add(MaterialArt("Menace" + i));
        GameObject[] kinds = { Obj("Bruyant", canvas, active: false), Obj("Agite", canvas, active: false), Obj("Sale", canvas, active: false), Obj("Goinfre", canvas, active: false) };
        // The foreign monster sits at x 40, room 2's column; the spectre at room 3's centre, (0,
        // -20).
        GameObject foreign = Obj("MonstreEtranger", null, RoomCenter(2).x, 0, active: false);
        GameObject spectre = Obj("Spectre", null, RoomCenter(3).x, RoomCenter(3).y, active: false);

        // the tutorial grid
        GameObject parserObject = Obj("SymbolParser", null, 0.5f, 0.5f);
        SymbolParserTutorial parser = parserObject.AddComponent<SymbolParserTutorial>();
        WireGrid(parser);
        parserObject.AddComponent<SymbolTutorialDrawerTutorial>();
        // Unlike the level, the lambda keeps this parser instance rather than searching by tag.
        Grid = cell => parser.getButton(cell);

        // The slider here gets cameras and the parser but no map.
        CameraSlider slider = Obj("CameraSlider").AddComponent<CameraSlider>();
        slider.cameras = cameras;
        slider.symbolParser = parserObject;

        TutorialManager manager = Obj("TutorialManager").AddComponent<TutorialManager>();
        // The manager starts after 2 and fades through the Fade image.
        manager.startTime = 2;
        manager.fadeImage = fade;
        manager.events = new List<EventTutorial>();
        // The array order is the order the manager receives the steps.
        object[] steps =
        {
            new PresentationEvent { clock1 = clocks[0], clock2 = clocks[1] },
            new MonsterAppearEvent { menaceBar = bar, monster = monster, monsterMesh = mesh, bordelBarBG = barBG, bordelBarFill = barFill },
            new SymbolAppearEvent { symbolParser = parserObject, memoButton = memo[0], clockSym = clockSym, clockSymTick = clockSymTick },
            new FirstSymbolTryEvent { symbolParser = parserObject, memoButton = memo[0], menaceBar = bar, bordelBarBG = barBG, bordelBarFill = barFill },
            new FarmMutismeEvent { symbolParser = parserObject, memoButton = memo[0], memoButton2 = memo[1], bordelBarFill = barFill, menaceBar = bar, monster = monster },
            new MapAppearEvent { map = map, cameraSlider = slider.gameObject, monsterBar = bar, monster = monster, pointer1 = pointers[0], pointer2 = pointers[1], slot2 = slots[1].gameObject },
            new SecondRoomEvent { bruyant = kinds[0], agite = kinds[1], sale = kinds[2], goinfre = kinds[3] },
            new SecondRoomParserEvent { monster = monster, symbolParser = parserObject, map = map, monsterBar = bar, pointer2 = pointers[1], pointer3 = pointers[2], slot2 = slots[1].gameObject, slot3 = slots[2].gameObject, cameraSlider = slider.gameObject, bordelBarFill = barFill, memoButton = memo[0], memoButton2 = memo[1], memoButton3 = memo[2] },
            new ThirdRoomEventStart { monster = foreign },
            new ThirdScriptSymbols { symbolParser = parserObject, button1 = combi[0], button2 = combi[1], button3 = combi[2], monsterEtranger = foreign },
            new FinalRoomEventStart { cameraSlider = slider.gameObject, pointer2 = pointers[1], pointer3 = pointers[2], room2 = room2.gameObject, room3 = room3.gameObject, spectre = spectre },
            new FinalRoomSymbolPuzzleEvent { symbolParser = parserObject, spectre = spectre, guiStart = Art<Texture>("start"), guiMid = Art<Texture>("mid"), guiEnd = Art<Texture>("end") },
        };
        foreach (object wiring in steps)
        {
            // each step is its own object; the inspector values come from the wiring above
            EventTutorial step = (EventTutorial)typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(wiring.GetType()).Invoke(Obj(wiring.GetType().Name, manager.gameObject), null);
            // Only non-null values are copied, so fields a step's wiring leaves unset keep the
            // component's own values.
            foreach (var f in wiring.GetType().GetFields()) if (f.GetValue(wiring) != null) f.SetValue(step, f.GetValue(wiring));
            // Every step shares the one DialogText and prints with a delay of 0.02.
            Set(step, "text", text);
            Set(step, "printDelay", 0.02f);
            manager.events.Add(step);
        }
    }

    /// <summary>The symbol recorder: a grid to trace on, a name and Save (SymbolSaver).</summary>
    public static void Recorder()
    {
        MainCamera(0, 0);
        GameObject saverObject = Obj("SymbolSaver", null, 0.5f, 0.5f);
        SymbolSaver saver = saverObject.AddComponent<SymbolSaver>();
        // The grid comes from WireGrid. Grid maps a cell to clone index y * 3 + x, so cell (2, 1)
        // picks clone 5, the sixth one made.
        WireGrid(saver);
        // the recorder keeps its cells to itself: they are made row by row
        Grid = cell => Engine.FindAll("SymbolButton(Clone)")[(int)(cell.y * 3 + cell.x)];
    }

    /// <summary>The debug helpers: FPS readout, Cube, Monsters, MonsterState, MonsterQuack, isTouch.</summary>
    public static void DebugHelpers()
    {
        MainCamera(0, 0);
        Obj("FPS").AddComponent<FPSDisplay>();
        GameObject bar = Obj("Bar");
        // The bar component is present but disabled.
        bar.AddComponent<BordelBar>().enabled = false;
        GameObject cube = Obj("Cube", null, -3, 0);
        cube.AddComponent<Collider>();
        cube.AddComponent<Cube>();
        // Tagged Monster and given a named material.
        GameObject monster = Obj("Monster", null, 0, 2, tag: "Monster");
        monster.AddComponent<Renderer>().material = MaterialArt("monster");
        monster.AddComponent<Monsters>();
        monster.AddComponent<MonsterState>();
        // Tagged Touchable, with a Collider.
        GameObject touch = Obj("TouchMe", null, 3, 0, tag: "Touchable");
        touch.AddComponent<Collider>();
        touch.AddComponent<isTouch>();
        // The Quack button has no parent and no click listener; its AudioSource holds the quack
        // clip.
        Button quack = UIButton("Quack", null, null);
        quack.gameObject.AddComponent<AudioSource>().clip = Art<AudioClip>("quack");
        quack.gameObject.AddComponent<MonsterQuack>();
    }
}
