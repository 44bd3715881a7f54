/*
 * Builds the MonsterAllergy level. It makes six rooms in world space (each with a camera point,
 * four spawner points and a trigger box), then the pixel-space UI: the clickable map, bar, clock,
 * score, pause and continue screens, the symbol memo and combination buttons, the drawing grid and
 * the puzzle. Last come the spawner's monster prefabs. Objects get the names and tags the game's
 * scripts look up. Inspector fields are set directly, or through Set when the field name is built
 * from a string. The map, the pause canvases and the grid parser are each made once and handed to
 * several components, and Scenes.Grid is pointed at this grid so Host.Draw can find cell centres.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>Room r (0 to 5) of the house: two rows of three, twenty units apart.</summary>
    public static Vector3 RoomCenter(int r) { return new Vector3(r % 3 * 20, -(r / 3) * 20, 0); }

    /// <summary>
    /// Four corner offsets around a room centre: for room index 4, centre (20, -20), Spawner1Room5
    /// sits at (17, -21.5).
    /// </summary>
    static readonly Vector3[] SpawnerOffsets = { new Vector3(-3, -1.5f, 0), new Vector3(3, -1.5f, 0), new Vector3(-3, 1.5f, 0), new Vector3(3, 1.5f, 0) };

    /// <summary>MonsterAllergy, level 1: the house, its monsters, the map and the symbol grid.</summary>
    static void Level()
    {
        // At the origin, which is room 0's centre.
        GameObject cam = MainCamera(0, 0);
        LineDrawer lines = cam.AddComponent<LineDrawer>();
        lines.scale = 1;
        lines.lineColor = Color.white;
        cam.AddComponent<CameraShake>();

        List<GameObject> cameras = new List<GameObject>();
        // r is zero-based, while the object names use r + 1 (Camera1 to Camera6).
        for (int r = 0; r < 6; r++)
        {
            Vector3 c = RoomCenter(r);
            // Camera points share the main camera's z of -10.
            cameras.Add(Obj("Camera" + (r + 1), null, c.x, c.y, -10));
            for (int k = 0; k < 4; k++)
                Obj("Spawner" + (k + 1) + "Room" + (r + 1), null, c.x + SpawnerOffsets[k].x, c.y + SpawnerOffsets[k].y);
            // The 18-unit trigger boxes are narrower than the 20-unit room spacing, leaving a
            // 2-unit gap between neighbouring rooms.
            GameObject detection = Obj("room" + (r + 1) + "Detection", null, c.x, c.y, 4);
            Collider box = detection.AddComponent<Collider>();
            box.isTrigger = true;
            box.size = new Vector3(18, 18, 8);
            detection.AddComponent<SpectreEnter>();
        }

        // UI, in pixels
        GameObject canvas = Obj("Canvas");
        GameObject mapPlacement = Obj("MapPlacement", canvas, 640, 400);
        GameObject minimapPlacement = Obj("MinimapPlacement", canvas, 1180, 700);
        GameObject map = Obj("map", canvas, 640, 400);
        // Null until the first button is made. The click lambdas read this variable when clicked,
        // not when created, so they reach the component added at r == 0. Copying r into room keeps
        // each lambda on its own index instead of the final 6.
        ClickOnRoom rooms = null;
        for (int r = 0; r < 6; r++)
        {
            int room = r;
            // Columns fall at x 490, 640 and 790 (r % 3 - 1 gives -1, 0, 1), rows at y 400 and
            // 250.
            float x = 640 + (r % 3 - 1) * 150, y = 400 - (r / 3) * 150;
            Button b = UIButton("room" + (r + 1), map, () => rooms.OnMouseDown(room));
            b.transform.position = new Vector3(x, y, 0);
            // Only room1's button carries ClickOnRoom; all six buttons call that one instance with
            // their own index.
            if (r == 0) rooms = b.gameObject.AddComponent<ClickOnRoom>();
            Obj("TokenRoom" + (r + 1), map, x, y).AddComponent<CanvasGroup>();
            // The point marker sits 30 pixels right and up of the room token and is tagged
            // pointsEx.
            Obj("PointRoom" + (r + 1), map, x + 30, y + 30, tag: "pointsEx").AddComponent<CanvasGroup>();
            Obj("RedRoom" + (r + 1), map, x, y).AddComponent<CanvasGroup>();
            Obj("room" + (r + 1) + "ISO", map, x, y).AddComponent<Renderer>();
        }
        // Set after the loop, because rooms exists only once the first iteration has run.
        rooms.Map = map;
        rooms.mapPlacement = mapPlacement;
        rooms.minimapPlacement = minimapPlacement;
        rooms.GameStart = true;

        GameObject barGroup = Obj("Bar_grp", canvas, 640, 60);
        barGroup.AddComponent<CanvasGroup>();
        GameObject barObject = Obj("Bar", barGroup, 640, 60);
        Image fill = barObject.AddComponent<Image>();
        fill.fillAmount = 0;
        barObject.AddComponent<BordelBar>().Bar = fill;
        // The clock gets 240 seconds.
        Obj("Clock_Needle", canvas, 1200, 60).AddComponent<TimerScript>().TimeSeconds = 240;
        GameObject red = Obj("RedScreen", canvas, 640, 400, tag: "RedScreen");
        red.AddComponent<RectTransform>();
        red.AddComponent<Image>();
        red.AddComponent<RedScreen>();
        Text score = UIText("Score", canvas);
        // ScoreDisplay writes into the Text on its own object.
        score.gameObject.AddComponent<ScoreDisplay>().text = score;
        Obj("MonsterDetection", canvas).AddComponent<MonsterDetection>().textMC = UIText("MonsterCount", canvas);
        Obj("FPS").AddComponent<FPSDisplay>();

        // pause and continue
        Button pauseButton = UIButton("PauseButton", canvas, null);
        PauseButton pause = pauseButton.gameObject.AddComponent<PauseButton>();
        // Clicking the button calls PauseButton.Pause on the component beside it.
        pauseButton.onClick.AddListener(pause.Pause);
        // The pause screen starts inactive.
        GameObject pauseCanvas = Obj("PauseCanvas", canvas, active: false);
        pause.PauseCanvas = pauseCanvas.AddComponent<Canvas>();
        // The pause button's own Canvas: while it is disabled, Host.Click treats the button as not
        // clickable.
        pause.ButtonPause = pauseButton.gameObject.AddComponent<Canvas>();
        // The secondary-objective heading starts disabled.
        pause.ObjectifSecondaireText = UIText("ObjectifSecondaireText", pauseCanvas, false);
        for (int i = 1; i <= 3; i++) UIText("ObjectifSecondaire" + i, pauseCanvas);
        Button continueButton = UIButton("ContinueButton", pauseCanvas, null);
        ContinueButton resume = continueButton.gameObject.AddComponent<ContinueButton>();
        // Continue shares the same two canvases, so pausing and resuming act on the same objects.
        resume.PauseCanvas = pause.PauseCanvas;
        resume.ButtonPause = pause.ButtonPause;
        continueButton.gameObject.AddComponent<MapGetter>().theMap = map;
        continueButton.onClick.AddListener(resume.Continue);

        // the symbol memo
        GameObject memo = Obj("SymbolMemo", canvas, tag: "SymbolMemo");
        // The memo's Canvas starts disabled, which keeps its buttons unclickable until something
        // enables it.
        memo.AddComponent<Canvas>().enabled = false;
        // The tag symbolMeca is how Grid below finds this object again.
        GameObject meca = Obj("SymbolMecanichs", null, 0.5f, 0.5f, tag: "symbolMeca");
        SymbolTaskManager tasks = meca.AddComponent<SymbolTaskManager>();
        foreach (string family in Families)
        {
            Obj(family + "Title", memo).AddComponent<Image>();
            // The field named family + "Title" gets the title just made, which is memo's last
            // child.
            Set(tasks, family + "Title", memo.transform.GetChild(memo.transform.childCount - 1).gameObject);
            for (int level = 1; level <= 3; level++)
            {
                // Buttons are named like Mutisme_2 and tagged Button; the task manager field for
                // the same button is Mutisme2.
                Button b = UIButton(family + "_" + level, memo, null, "Button");
                b.gameObject.AddComponent<MemoButton>();
                b.gameObject.AddComponent<SymbolFeedback>();
                Set(tasks, family + level, b.gameObject);
            }
        }
        GameObject flash = Obj("Whiteflash", canvas);
        flash.AddComponent<Image>();
        flash.AddComponent<SymbolFeedback>();
        tasks.Whiteflash = flash;
        tasks.PauseButton = pauseButton.gameObject;
        CombGen comb = meca.AddComponent<CombGen>();
        // Each of the three Combi buttons gets twelve sprites, one per family and level, through
        // fields such as Gavage_3.
        for (int i = 1; i <= 3; i++)
        {
            Button b = UIButton("Combi" + i, memo, null);
            CombiButton combi = b.gameObject.AddComponent<CombiButton>();
            foreach (string family in Families)
                for (int level = 1; level <= 3; level++) Set(combi, family + "_" + level, Art<Sprite>(family + "_" + level));
            // The same button fills "Combutton" + i on the task manager and "Button" + i on
            // CombGen.
            Set(tasks, "Combutton" + i, b.gameObject);
            Set(comb, "Button" + i, b.gameObject);
        }

        // the symbol grid
        SymbolParserWindows parser = meca.AddComponent<SymbolParserWindows>();
        // WireGrid must run first: the next lines read parser.button.
        WireGrid(parser);
        PuzzleManager puzzle = meca.AddComponent<PuzzleManager>();
        puzzle.sprites = new List<Sprite>();
        for (int i = 1; i <= 8; i++) puzzle.sprites.Add(Art<Sprite>("Puzzle" + i));
        puzzle.imageObject = Obj("PuzzleImage", canvas, 640, 400);
        puzzle.imageObject.AddComponent<RectTransform>();
        puzzle.imageObject.AddComponent<Image>();
        puzzle.start = Art<Texture>("start");
        puzzle.special2 = Art<Texture>("special2");
        puzzle.special3 = Art<Texture>("special3");
        puzzle.end = Art<Texture>("end");
        // The grid button prefab's texture, the "dot" art that WireGrid set.
        puzzle.original = parser.button.GetComponent<GUITexture>().texture;
        meca.AddComponent<MapGetter>().theMap = map;
        meca.AddComponent<SymbolTutorialDrawer>();
        // The parser is found by tag on every call rather than held, so the lambda uses whatever
        // symbolMeca object exists at that moment.
        Grid = cell => GameObject.FindGameObjectWithTag("symbolMeca").GetComponent<SymbolParserWindows>().getButton(cell);

        CameraSlider slider = Obj("CameraSlider").AddComponent<CameraSlider>();
        // The slider's map is the first room button, the object that carries ClickOnRoom.
        slider.map = rooms.gameObject;
        slider.cameras = cameras;
        slider.symbolParser = meca;

        // the spawner and its prefabs
        Spawning spawning = Obj("SpawnController").AddComponent<Spawning>();
        // Each oasis kind gets its own menace maximum: Sale 700, Bruyant 350, Agite 550, Goinfre
        // 1100.
        spawning.MonstreOasisSale = OasisPrefab("Sale", 700);
        spawning.MonstreOasisBruyant = OasisPrefab("Bruyant", 350);
        spawning.MonstreOasisAgite = OasisPrefab("Agite", 550);
        spawning.MonstreOasisGoinfre = OasisPrefab("Goinfre", 1100);
        // MEP is tagged MEP and holds ME, tagged ME; both AI components on ME take MEP as their
        // parent.
        GameObject mep = Obj("MEP", tag: "MEP");
        GameObject me = Obj("ME", mep, tag: "ME");
        MonsterEtrangerIA foreign = me.AddComponent<MonsterEtrangerIA>();
        foreign.parent = mep;
        foreign.MESH = Obj("Mesh", me);
        foreign.MESH.AddComponent<Renderer>();
        me.AddComponent<MonsterIA>().parent = mep;
        me.AddComponent<Animation>();
        me.AddComponent<Animator>();
        me.AddComponent<Collider>();
        spawning.MonstreEtranger = Engine.MakePrefab(mep);
        GameObject spectre = Obj("SpectreNoir", tag: "Spectre");
        spectre.AddComponent<SpectreIA>();
        spectre.AddComponent<Animation>();
        spectre.AddComponent<Collider>();
        spawning.Spectre = Engine.MakePrefab(spectre);
        GameObject exclamation = Obj("Exclamation");
        exclamation.AddComponent<Image>();
        // The exclamation prefab moves at speed 3 and has a stop distance of 10.
        Exclamation flight = exclamation.AddComponent<Exclamation>();
        flight.speed = 3;
        flight.stopDistance = 10;
        spawning.exclamation = Engine.MakePrefab(exclamation);
    }

    /// <summary>MOP (AngryScript) with MO_kind (the monster, its mesh) and the monster's menace bar.</summary>
    static GameObject OasisPrefab(string kind, float menaceMax)
    {
        // MOP (tag MOP) holds two children: MO (tag MO) with its mesh, and the menace bar, which
        // is MO's sibling, not its child.
        GameObject mop = Obj("MOP_" + kind, tag: "MOP");
        GameObject mo = Obj("MO_" + kind, mop, tag: "MO");
        GameObject mesh = Obj("Mesh", mo);
        mesh.AddComponent<Renderer>();
        // Obj places objects in world coordinates, so the bar sits at (0, 1) whatever its parent.
        GameObject bar = Obj("MenaceBar", mop, 0, 1);
        bar.AddComponent<Renderer>();
        MenaceBar menace = bar.AddComponent<MenaceBar>();
        menace.MenaceMax = menaceMax;
        menace.textures = new List<Material>();
        // Five materials, Menace0 to Menace4.
        for (int i = 0; i < 5; i++) menace.textures.Add(MaterialArt("Menace" + i));
        mop.AddComponent<AngryScript>().Child = mo;
        // The oasis AI links the parent MOP, the menace bar as its child, and the mesh.
        MonsterOasisIA ia = mo.AddComponent<MonsterOasisIA>();
        ia.parent = mop;
        ia.child = bar;
        ia.MESH = mesh;
        mo.AddComponent<MonsterIA>().parent = mop;
        mo.AddComponent<Animation>();
        mo.AddComponent<Renderer>();
        mo.AddComponent<Collider>();
        return Engine.MakePrefab(mop);
    }

    /// <summary>
    /// A named material built from the name; the name is set again explicitly afterwards.
    /// </summary>
    static Material MaterialArt(string name) { Material m = new Material(name); m.name = name; return m; }
}
