/*
 * Turns one typed command into input on Engine (mouse position and press state, touches, keys,
 * typed text) and advances Engine's frame loop by fixed steps of Dt, so the game's scripts meet
 * each input on at least one frame. Run splits the line, dispatches on the first word and passes
 * the rest to the helpers Click, Press, Touch, Draw and Wait, which set Engine's static input
 * fields and then call Engine.Step. Tap, swipe and the mouse helpers put back what they set once
 * their frames have run. Show reads one object back as a line of text.
 */
using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>Plays typed commands through the engine stand-in's input and frame loop.</summary>
public static class Host
{
    /// <summary>
    /// Length of every simulated frame: each Engine.Step advances 1/30 s, so Wait(1) runs 30
    /// frames.
    /// </summary>
    public const float Dt = 1f / 30f;

    /// <summary>Runs one command; false on quit.</summary>
    public static bool Run(string line)
    {
        // Empty entries are dropped, so repeated spaces yield no empty words; w[0] is the command
        // and w[1..] its arguments.
        string[] w = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        // A blank or all-space line does nothing and keeps the loop going.
        if (w.Length == 0) return true;
        // Everything after the command word with its inner spaces kept, so "click Main Menu" names
        // an object whose name has a space in it.
        string rest = line.Trim().Substring(w[0].Length).Trim();
        // Bad numbers from F and missing arguments such as w[1] or xy[1] land in the catch below;
        // other exceptions are not caught here.
        try
        {
            switch (w[0])
            {
                case "click": Click(rest); break;
                // The name must match a KeyCode member exactly, since TryParse is called without
                // ignoring case. An unknown name prints a message and runs no frame.
                case "key": if (Enum.TryParse(rest, out KeyCode key)) { Engine.keysDown.Add(key); Engine.Step(Dt); } else Console.WriteLine("unknown key: " + rest); break;
                // One frame of Began at the screen centre, then the touch list is emptied, so
                // later frames see no touch and no Ended phase is sent.
                case "tap": Touch(TouchPhase.Began, Center); Engine.touches.Clear(); break;
                case "swipe":
                    // DX and DY are pixel offsets from the centre: "swipe 100 -50" ends 100 pixels
                    // along x and -50 along y from it.
                    Vector2 end = Center + new Vector2(F(w[1]), F(w[2]));
                    // Three frames, each carrying one touch: Began at the centre, then Moved and
                    // Ended at the end point.
                    Touch(TouchPhase.Began, Center); Touch(TouchPhase.Moved, end); Touch(TouchPhase.Ended, end);
                    Engine.touches.Clear();
                    break;
                case "draw":
                    // Each argument after "draw" is a cell "X,Y"; an argument without a comma
                    // throws IndexOutOfRangeException on xy[1].
                    Vector2[] cells = new Vector2[w.Length - 1];
                    for (int i = 1; i < w.Length; i++) { string[] xy = w[i].Split(','); cells[i - 1] = new Vector2(F(xy[0]), F(xy[1])); }
                    // Cells are parsed before this check, so a bad number is reported even when no
                    // grid is open. Draw finds cell centres through Scenes.Grid, so it runs only
                    // while some cloned grid button is active.
                    if (!Array.Exists(Engine.FindAll("SymbolButton(Clone)"), b => b.activeInHierarchy)) { Console.WriteLine("no grid is open"); break; }
                    Draw(cells);
                    break;
                // The text stays in inputString after this frame; nothing here clears it.
                case "type": Engine.inputString = rest; Engine.Step(Dt); break;
                case "wait": Wait(F(rest)); break;
                case "show": Console.WriteLine(Show(rest)); break;
                // The only case that returns false, which ends Program's read loop.
                case "quit": return false;
                default: Console.WriteLine("unknown command: " + w[0]); break;
            }
        }
        catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException) { Console.WriteLine("missing or bad number: " + line.Trim()); }
        return true;
    }

    /// <summary>
    /// Invariant culture makes "0.5" parse with a decimal point whatever the system locale is.
    /// </summary>
    static float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }
    /// <summary>
    /// Read again on every use, so it follows the current Screen size.
    /// </summary>
    static Vector2 Center { get { return new Vector2(Screen.width / 2f, Screen.height / 2f); } }

    public static void Wait(float seconds)
    {
        // The 1e-4 margin absorbs float drift: for 1 s, t is near 1 after 30 additions and the
        // loop stops there instead of running a 31st frame. Zero or negative seconds run no frame,
        // and 0.01 runs one.
        for (float t = 0; t < seconds - 1e-4f; t += Dt) Engine.Step(Dt);
    }

    /// <summary>One frame with a single touch in that phase at that screen point.</summary>
    public static void Touch(TouchPhase phase, Vector2 position)
    {
        // Cleared first so the frame carries exactly this one touch.
        Engine.touches.Clear();
        Engine.touches.Add(new Touch { phase = phase, position = position });
        Engine.Step(Dt);
    }

    /// <summary>A UI button's onClick, else the mouse pressed and released on the object's screen point.
    /// Among the active objects of that name, the one the camera shows, else the first.</summary>
    public static void Click(string name)
    {
        // Fallback when no object's point is on screen. The loop below prefers the first active
        // object of that name whose world position, projected by Camera.main, falls inside the
        // screen rectangle.
        GameObject go = GameObject.Find(name);
        foreach (GameObject shown in Engine.FindAll(name))
            if (shown.activeInHierarchy && Camera.main != null && new Rect(0, 0, Screen.width, Screen.height).Contains(Camera.main.WorldToScreenPoint(shown.transform.position))) { go = shown; break; }
        Rect gui;
        // Used only when no object of that name was found. An immediate-mode GUI rect counts y
        // from the top, so it is flipped: with height 800 and centre y 100, the press goes to y
        // 700.
        if (go == null && GUI.buttons.TryGetValue(name, out gui)) { Press(new Vector3(gui.center.x, Screen.height - gui.center.y, 0)); return; }
        if (go == null) { Console.WriteLine("no active object named " + name); return; }
        Click(go);
    }

    public static void Click(GameObject go)
    {
        string name = go.name;
        // A uGUI Button is fired through onClick; any other object is pressed with the mouse at
        // its projected point.
        Button button = go.GetComponent<Button>();
        if (button != null)
        {
            // a canvas group that is not interactable, or a canvas that is hidden, blocks the buttons under it
            for (Transform t = go.transform; t != null; t = t.parent)
                if ((t.GetComponent<CanvasGroup>() != null && !t.GetComponent<CanvasGroup>().interactable) || (t.GetComponent<Canvas>() != null && !t.GetComponent<Canvas>().enabled)) { Console.WriteLine(name + " is not clickable"); return; }
            // The click runs synchronously, then one frame lets scripts react before the next
            // command.
            button.onClick.Invoke();
            Engine.Step(Dt);
            return;
        }
        // Needs Camera.main; scripts reading the mouse see the press at this screen point.
        Press(Camera.main.WorldToScreenPoint(go.transform.position));
    }

    static void Press(Vector3 screen)
    {
        // Two frames: held, then released, so scripts observe both the press and the release.
        Engine.mousePosition = screen;
        Engine.mouseHeld = true;
        Engine.Step(Dt);
        Engine.mouseHeld = false;
        Engine.Step(Dt);
    }

    /// <summary>A mouse drag across the cells of the grid that is open, then the release.</summary>
    public static void Draw(params Vector2[] cells)
    {
        // One held frame per cell, moving to each centre in turn, so the grid sees a continuous
        // drag in the order given.
        for (int i = 0; i < cells.Length; i++)
        {
            Engine.mousePosition = Scenes.CellCenter(cells[i]);
            Engine.mouseHeld = true;
            Engine.Step(Dt);
        }
        // The release happens at the last cell's position.
        Engine.mouseHeld = false;
        Engine.Step(Dt);
    }

    /// <summary>The object's active state and the values of its widgets and game state.</summary>
    public static string Show(string name)
    {
        // Not found gives "NAME: none" instead of an error.
        GameObject go = Engine.FindAny(name);
        if (go == null) return name + ": none";
        string s = name + ": " + (go.activeInHierarchy ? "active" : "inactive") + " at " + go.transform.position;
        // Rotation is listed only when some Euler angle is non-zero.
        if (go.transform.rotation.eulerAngles != Vector3.zero) s += ", turned " + go.transform.rotation.eulerAngles;
        Text text = go.GetComponent<Text>();
        if (text != null) s += ", text \"" + text.text + "\"" + (text.enabled ? "" : " (hidden)");
        Image image = go.GetComponent<Image>();
        // Alpha is shown to two decimals, fill to three, and the sprite only when one is set.
        if (image != null) s += ", image " + (image.enabled ? "shown" : "hidden") + " alpha " + image.color.a.ToString("0.##") + " fill " + image.fillAmount.ToString("0.###") + (image.sprite != null ? " sprite " + image.sprite.name : "");
        CanvasGroup group = go.GetComponent<CanvasGroup>();
        if (group != null) s += ", alpha " + group.alpha.ToString("0.##");
        Canvas canvas = go.GetComponent<Canvas>();
        if (canvas != null) s += ", canvas " + (canvas.enabled ? "on" : "off");
        // Each MonoBehaviour is probed for these public fields by exact name. Absent fields are
        // skipped, and two components that both have a field each add it.
        foreach (Component c in go.GetComponents<Component>())
            if (c is MonoBehaviour)
                foreach (string field in new[] { "TimeSeconds", "TimeStamp", "Score", "MonsterOn", "myMenace", "angry", "Type", "activeBool" })
                {
                    FieldInfo f = c.GetType().GetField(field);
                    if (f != null) s += ", " + field + " " + f.GetValue(c);
                }
        // BarAmount is static, so it is read from the class, not from this component.
        if (go.GetComponent<BordelBar>() != null) s += ", BarAmount " + BordelBar.BarAmount.ToString("0.###");
        return s;
    }
}
