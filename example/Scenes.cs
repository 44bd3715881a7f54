/*
 * Registers each scene builder with Engine by build index and name, and holds the helpers every
 * builder uses. Obj makes a named, tagged, positioned object; UIButton and UIText make widgets;
 * Art makes named empty assets; Set fills a public field by name through reflection; WireGrid
 * gives a symbol grid its prefabs and sizes. Title calls Persistent first, so the save, sound and
 * score objects are made with the title scene. Grid is replaced by each builder that makes a
 * symbol grid, and CellCenter calls it, so drawing works only after such a scene has been built.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds each scene of the game in code from the project's own components: the objects, names,
/// tags and inspector fields that the scripts look up or are wired to. Art is blank placeholders.
/// World objects use world units (the camera shows 12.8 x 8 of them); UI objects use pixels.
/// </summary>
public static partial class Scenes
{
    /// <summary>
    /// The order is shared by the level's memo titles, memo buttons and combination sprites.
    /// </summary>
    static readonly string[] Families = { "Mutisme", "Purification", "Gavage", "Apaisement" };

    /// <summary>The grid cell that the open symbol grid shows at a cell coordinate.</summary>
    public static Func<Vector2, GameObject> Grid;

    /// <summary>
    /// Indices 0 to 5, 8 and 9 are registered; 2 and 3 use the same Tutorial builder under
    /// different names.
    /// </summary>
    public static void Register()
    {
        Engine.RegisterScene(0, "TitleScreenv2", Title);
        Engine.RegisterScene(1, "Credits", () => ScoreScreen("Credits"));
        Engine.RegisterScene(2, "TutorielGold", Tutorial);
        Engine.RegisterScene(3, "Tuto", Tutorial);
        Engine.RegisterScene(4, "MonsterAllergy", Level);
        // The loading scene holds a single object carrying Chargement.
        Engine.RegisterScene(5, "Chargement", () => Obj("Chargement").AddComponent<Chargement>());
        Engine.RegisterScene(8, "ScoreDefeat", () => ScoreScreen("ScoreDefeat"));
        Engine.RegisterScene(9, "ScoreVictory", () => ScoreScreen("ScoreVictory"));
    }

    /// <summary>Makes an object under parent at a position, with a tag.</summary>
    public static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0, string tag = "Untagged", bool active = true)
    {
        GameObject go = new GameObject(name);
        // Parenting happens before positioning, and position is a world position, so x, y and z
        // are absolute, not offsets from the parent.
        if (parent != null) go.transform.SetParent(parent.transform);
        go.transform.position = new Vector3(x, y, z);
        go.tag = tag;
        // Activation is set last, so an inactive object still gets its name, tag and position.
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// A new, empty asset of type T whose only content is its name.
    /// </summary>
    static T Art<T>(string name) where T : UnityEngine.Object, new() { T art = new T(); art.name = name; return art; }
    /// <summary>
    /// Looks up a public field by exact name, which lets callers fill fields whose names are built
    /// at run time, such as "checkpoint3".
    /// </summary>
    static void Set(object target, string field, object value) { target.GetType().GetField(field).SetValue(target, value); }
    public static Vector3 CellCenter(Vector2 cell)
    {
        // The centre of the cell's GUITexture screen rectangle, with z 0, ready for
        // Engine.mousePosition.
        Rect r = Grid(cell).GetComponent<GUITexture>().GetScreenRect();
        return new Vector3(r.center.x, r.center.y, 0);
    }

    /// <summary>The 3 x 3 symbol grid of any of the three grid scripts: its prefabs and sizes, mouse input.</summary>
    static void WireGrid(MonoBehaviour grid)
    {
        GameObject background = Engine.MakePrefab(Obj("CodeBackground"));
        // The grid's backdrop is black at alpha 0.8.
        background.AddComponent<GUITexture>().color = new Color(0, 0, 0, 0.8f);
        // Instances of this prefab are named "SymbolButton(Clone)", the name Host and Recorder
        // search for.
        GameObject button = Engine.MakePrefab(Obj("SymbolButton"));
        button.AddComponent<GUITexture>().texture = Art<Texture>("dot");
        Set(grid, "background", background);
        Set(grid, "button", button);
        // A 300-pixel area with 60-pixel buttons, three per line, makes the 3 x 3 grid.
        Set(grid, "AreaSize", 300);
        Set(grid, "ButtonSize", 60);
        Set(grid, "NbButtonsPerLine", 3);
    }

    static Button UIButton(string name, GameObject parent, Action onClick, string tag = "Untagged", bool active = true)
    {
        GameObject go = Obj(name, parent, tag: tag, active: active);
        go.AddComponent<Image>();
        Button b = go.AddComponent<Button>();
        // Wrapped in a lambda because onClick takes a UnityAction, not an Action.
        if (onClick != null) b.onClick.AddListener(() => onClick());
        return b;
    }

    static Text UIText(string name, GameObject parent, bool enabled = true)
    {
        Text t = Obj(name, parent).AddComponent<Text>();
        t.enabled = enabled;
        return t;
    }

    static GameObject MainCamera(float x, float y)
    {
        // Tagged MainCamera, the tag Camera.main looks for and Host.Click depends on.
        GameObject cam = Obj("Main Camera", null, x, y, -10, "MainCamera");
        cam.AddComponent<Camera>();
        return cam;
    }

    /// <summary>The save, the sound player and the score, kept across loads.</summary>
    static void Persistent()
    {
        Obj("ScoreSave").AddComponent<ScoreSave>();
        GameObject sound = Obj("SoundManager");
        AudioSource source = sound.AddComponent<AudioSource>();
        SoundPlayer player = sound.AddComponent<SoundPlayer>();
        foreach (string clip in new[] { "symboleSuccess", "hourClock", "timeWarning", "spectreArrival", "backgroundMusic", "victoryMusic", "gameOverMusic", "menu" })
            Set(player, clip, Art<AudioClip>(clip));
        player.source = source;
        GameObject score = Obj("ScoreManager");
        score.AddComponent<Scoring>();
        score.AddComponent<ObjectifSecondaire>();
    }

    static void Title()
    {
        Persistent();
        GameObject cam = MainCamera(0, 0);
        TravellingCamera travelling = cam.AddComponent<TravellingCamera>();
        travelling.speed = 0.5f;
        travelling.stopDistance = 0.05f;
        for (int i = 1; i <= 7; i++)
            Set(travelling, "checkpoint" + i, Obj("Checkpoint" + i, null, (float)Math.Cos(i * 0.9), (float)Math.Sin(i * 0.9), -10));

        GameObject canvas = Obj("Canvas");
        Obj("Titre", canvas).AddComponent<CanvasGroup>();
        GameObject fenetre = Obj("Fenetre", canvas);
        CanvasGroup window = fenetre.AddComponent<CanvasGroup>();
        // With interactable off, Host.Click refuses the Level 1, Continuer and Retour buttons
        // under this window until it is turned back on.
        window.interactable = window.blocksRaycasts = false;
        Text score = UIText("Score", fenetre);
        Text[] objectives = { UIText("ObjectifSecondaire1", fenetre), UIText("ObjectifSecondaire2", fenetre), UIText("ObjectifSecondaire3", fenetre) };
        Text loading = UIText("ChargementText", fenetre);
        // The three world-map buttons share one score text, three objective texts and the loading
        // text.
        foreach (string name in new[] { "Level 1", "Continuer", "Retour" })
        {
            Button b = UIButton(name, fenetre, null);
            WorldMapButton level = b.gameObject.AddComponent<WorldMapButton>();
            level.Score = score;
            level.ObjectifSecondaire1 = objectives[0];
            level.ObjectifSecondaire2 = objectives[1];
            level.ObjectifSecondaire3 = objectives[2];
            level.Chargement = loading;
            b.onClick.AddListener(level.OnMouseDown);
        }

        Dictionary<string, GameObject> menu = new Dictionary<string, GameObject>();
        foreach (string name in new[] { "NewGame", "Continue", "Credits" })
        {
            // The three menu buttons start inactive, and each knows the window.
            Button b = UIButton(name, canvas, null, active: false);
            MenuButtons buttons = b.gameObject.AddComponent<MenuButtons>();
            buttons.Fenetre = fenetre;
            b.onClick.AddListener(buttons.OnMouseDown);
            menu[name] = b.gameObject;
        }
        foreach (string name in new[] { "Music", "Sound" })
        {
            Button b = UIButton(name, canvas, null, active: false);
            MusicButton toggle = b.gameObject.AddComponent<MusicButton>();
            toggle.Sprite1 = Art<Sprite>(name + "Off");
            toggle.Sprite2 = Art<Sprite>(name + "On");
            // A foreach variable is fresh on every pass, so each lambda passes its own name,
            // "Music" or "Sound".
            b.onClick.AddListener(() => toggle.OnClick(name));
            menu[name] = b.gameObject;
        }

        GameObject touch = Obj("Touch", canvas);
        touch.AddComponent<CanvasGroup>();
        touch.AddComponent<TouchAnywhere>();
        GameObject pad = Obj("TouchPad", canvas);
        // 13 x 9 units, larger than the 12.8 x 8 the camera shows, so the pad covers the whole
        // view.
        pad.AddComponent<Collider>().size = new Vector3(13, 9, 1);
        GoToMainMenu toMenu = pad.AddComponent<GoToMainMenu>();
        // Fills GoToMainMenu's fields NewGame, Continue, Credits, Music and Sound from the menu
        // buttons.
        foreach (var item in menu) Set(toMenu, item.Key, item.Value);
    }

    /// <summary>Credits, ScoreDefeat and ScoreVictory: the score and a way back to the title.</summary>
    static void ScoreScreen(string name)
    {
        MainCamera(0, 0);
        GameObject canvas = Obj(name);
        Text score = UIText("Score", canvas);
        score.gameObject.AddComponent<ScoreDisplay>().text = score;
        // Every score screen has the same Main Menu button, wired to MenuButtons.
        Button main = UIButton("Main Menu", canvas, null);
        MenuButtons buttons = main.gameObject.AddComponent<MenuButtons>();
        main.onClick.AddListener(buttons.OnMouseDown);
    }
}
