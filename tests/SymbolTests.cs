/*
 * Checks symbol recognition on the level and tutorial grids, the demo drawers that trace a symbol
 * by themselves, and the recorder scene that saves a drawn shape to XML. Cells turns "x,y" pairs
 * into grid coordinates, and Touch sends a touch at a cell's screen centre. LinePoints counts the
 * line drawer's points through its private myLines list. The recorder test moves its saved file
 * into Resources/Shapes and rebuilds the scenes to show the shape is recognised, deleting both
 * files whether or not the checks pass.
 */
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>The symbols: shape files, tracing on the grid, the demo drawers and the recorder.</summary>
public class SymbolTests : GameTest
{
    static readonly Vector2[] Square = Cells("0,0 1,0 2,0 2,1 2,2 1,2 0,2 0,1 0,0");

    /// <summary>
    /// Splits on spaces, then on commas, e.g. "2,0 1,1" gives (2,0) and (1,1); a malformed pair
    /// throws from int.Parse.
    /// </summary>
    static Vector2[] Cells(string cells)
    {
        string[] parts = cells.Split(' ');
        Vector2[] result = new Vector2[parts.Length];
        for (int i = 0; i < parts.Length; i++) result[i] = new Vector2(int.Parse(parts[i].Split(',')[0]), int.Parse(parts[i].Split(',')[1]));
        return result;
    }

    static void Touch(TouchPhase phase, Vector2 cell)
    {
        Vector3 p = Scenes.CellCenter(cell);
        Host.Touch(phase, new Vector2(p.x, p.y));
    }

    /// <summary>The grid's middle cell stands at the centre of its background.</summary>
    static void AssertGridCentred()
    {
        Rect area = GameObject.Find("CodeBackground(Clone)").GetComponent<GUITexture>().GetScreenRect();
        Assert.Equal(area.center, Scenes.Grid(new Vector2(1, 1)).GetComponent<GUITexture>().GetScreenRect().center);
    }

    static int LinePoints
    {
        // Reads the private myLines list by reflection; a count of zero means no line is drawn.
        get { return ((System.Collections.Generic.List<Vector3>)typeof(LineDrawer).GetField("myLines", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(Camera.main.GetComponent<LineDrawer>())).Count; }
    }

    [Fact]
    public void LevelGridRecognisesAShapeByMouseAndByTouchAndResetsOnAnythingElse()
    {
        StartLevel();
        Host.Click("MO_Sale");
        Host.Wait(0.5f);
        AssertGridCentred();
        // Holds the mouse over each cell of the square for one step each. A traced cell turns
        // green while the untouched centre stays white, and releasing adds one to xpMutisme.
        for (int i = 0; i < Square.Length; i++)
        {
            Engine.mousePosition = Scenes.CellCenter(Square[i]);
            Engine.mouseHeld = true;
            Engine.Step(Dt);
        }
        Assert.Equal(Color.green, Scenes.Grid(new Vector2(2, 1)).GetComponent<GUITexture>().color);
        Assert.Equal(Color.white, Scenes.Grid(new Vector2(1, 1)).GetComponent<GUITexture>().color);
        Assert.True(LinePoints > 0);
        Engine.mouseHeld = false;
        Engine.Step(Dt);
        Assert.Equal(1, Tasks.xpMutisme);

        Host.Click("MO_Sale");
        Host.Wait(0.5f);
        // Switching inputs to ANDROID makes the parser take the touch events sent by Touch instead
        // of the mouse.
        Get<SymbolParserWindows>("SymbolMecanichs").inputs = SymbolParserWindows.InputTarget.ANDROID;
        Touch(TouchPhase.Began, Square[0]);
        for (int i = 1; i < Square.Length; i++) Touch(TouchPhase.Moved, Square[i]);
        Touch(TouchPhase.Ended, Square[Square.Length - 1]);
        Assert.Equal(2, Tasks.xpMutisme);

        Host.Click("MO_Sale");
        Host.Wait(0.5f);
        // A two-cell path matches nothing: the path is cleared, the cell goes back to white and no
        // experience is added.
        Touch(TouchPhase.Began, new Vector2(0, 0));
        Touch(TouchPhase.Moved, new Vector2(1, 0));
        Touch(TouchPhase.Ended, new Vector2(1, 0));
        SymbolParserWindows parser = Get<SymbolParserWindows>("SymbolMecanichs");
        Assert.False(parser.isMatching);
        Assert.Empty(parser.Path);
        Assert.Equal(Color.white, Scenes.Grid(new Vector2(0, 0)).GetComponent<GUITexture>().color);
        Assert.Equal(2, Tasks.xpMutisme);
    }

    [Fact]
    public void TutorialGridRecognisesAShapeAndResetsOnAnythingElse()
    {
        SymbolParserTutorial parser = TutorialGrid();
        // Activates the grid and waits 0.6 s, past the 0.5 s the story tests also wait for before
        // drawing.
        parser.OnActive(true);
        Host.Wait(0.6f);
        Host.Draw(Cells("0,1 1,1 2,1"));
        Assert.True(parser.isMatching);
        Assert.Equal("Gavage_1", parser.MatchingSymbol);
        Assert.Equal(Color.green, Scenes.Grid(new Vector2(1, 1)).GetComponent<GUITexture>().color);

        parser.Reset();
        // After Reset, a jump between opposite corners matches no symbol.
        Host.Draw(Cells("0,0 2,2"));
        Assert.False(parser.isMatching);
        Assert.Empty(parser.Path);
        Assert.Equal(Color.white, Scenes.Grid(new Vector2(0, 0)).GetComponent<GUITexture>().color);
    }

    [Fact]
    public void DemoDrawerWalksTheShapeAndReleasesTheFreeze()
    {
        StartLevel();
        SymbolTutorialDrawer drawer = Get<SymbolTutorialDrawer>("SymbolMecanichs");
        Tasks.Freeze = true;
        // An unknown name draws nothing and leaves Freeze as it was.
        drawer.LaunchSymbol("Unknown");
        Assert.Equal(0, LinePoints);
        Assert.True(Tasks.Freeze);

        // Gavage_2 is drawn in growing steps while Freeze holds; by about 0.8 s the line is
        // cleared and Freeze released.
        drawer.LaunchSymbol("Gavage_2");
        Engine.Step(Dt);
        int first = LinePoints;
        Host.Wait(0.3f);
        Assert.True(LinePoints > first);
        Assert.True(Tasks.Freeze);
        Host.Wait(0.5f);
        Assert.False(Tasks.Freeze);
        Assert.Equal(0, LinePoints);
    }

    [Fact]
    public void TutorialDemoDrawerWalksTheShapeToItsLastCell()
    {
        TutorialGrid().OnActive(true);
        SymbolTutorialDrawerTutorial drawer = Get<SymbolTutorialDrawerTutorial>("SymbolParser");
        drawer.LaunchSymbol("Gavage_2");
        Host.Wait(0.3f);
        Assert.True(LinePoints > 0);
        Host.Wait(0.5f);
        Assert.Equal(0, LinePoints);
    }

    [Fact]
    public void RecordedSymbolIsSavedAndLoadsBackAsAShape()
    {
        Engine.Build(Scenes.Recorder);
        Engine.Step(Dt);
        AssertGridCentred();
        Host.Draw(Cells("2,0 1,1 0,2"));
        // Names the recording, clears the first drawing and saves the second, so the saved shape
        // is the 2,2 to 0,0 diagonal.
        Host.Run("type Test_Recorded");
        Host.Click("Clear");
        Host.Draw(Cells("2,2 1,1 0,0"));
        Host.Click("Save");
        string file = Path.Combine(Application.dataPath, "Resources", "Test_Recorded.xml");
        string shape = Path.Combine(Application.dataPath, "Resources", "Shapes", "Test_Recorded.xml");
        try
        {
            Assert.Contains("Name=\"Test_Recorded\"", File.ReadAllText(file));
            // Moving the file into Shapes and rebuilding the scenes lets the tutorial grid load it
            // as a known shape.
            File.Move(file, shape, true);
            Engine.Reset();
            Scenes.Register();
            SymbolParserTutorial parser = TutorialGrid();
            parser.OnActive(true);
            Host.Wait(0.6f);
            Host.Draw(Cells("2,2 1,1 0,0"));
            Assert.Equal("Test_Recorded", parser.MatchingSymbol);
        }
        finally { File.Delete(file); File.Delete(shape); }
    }
}
