/*
 * Exercises the tutorial's manager and its steps by building small scenes, driving them with taps,
 * swipes, key presses, draws and waits, then checking what each step changed. The first test wires
 * the manager to three steps in order and follows one timeline from the fade-in to the scene
 * change. The other tests call StartEvent and StopEvent on single steps directly, sometimes on a
 * shared tutorial grid, and assert on their targets and on isFinish.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The tutorial's manager and its generic steps, each in the smallest scene that it needs.</summary>
public class TutorialStepTests : GameTest
{
    /// <summary>
    /// Creates a named object, under parent when one is given, and attaches a new step of type T,
    /// which must derive from EventTutorial.
    /// </summary>
    static T AddStep<T>(string name, GameObject parent = null) where T : EventTutorial, new()
    {
        return Scenes.Obj(name, parent).AddComponent<T>();
    }

    /// <summary>
    /// Each tap is followed by one frame step, so the step under test sees the tap before the next
    /// assertion.
    /// </summary>
    static void Tap(int times = 1) { for (int i = 0; i < times; i++) { Host.Run("tap"); Engine.Step(Dt); } }

    [Fact]
    public void ManagerFadesInThenDialogueStepsTypeAndATapCompletesOrAdvances()
    {
        Text text = null;
        Image fade = null;
        GameObject blinking = null, swapped = null;
        TextAppear appear = null;
        MakeSomethingADispear swap = null;
        // The manager gets a two-second start time and runs its steps in list order: appear, then
        // swap, then basic. The Effect step is a child of the TextAppear object, and it is the
        // step that blinks the Blinking object while that dialogue is shown.
        Engine.Build(() =>
        {
            Scenes.Obj("Main Camera", tag: "MainCamera").AddComponent<Camera>();
            text = Scenes.Obj("Text").AddComponent<Text>();
            fade = Scenes.Obj("Fade").AddComponent<Image>();
            TutorialManager manager = Scenes.Obj("TutorialManager").AddComponent<TutorialManager>();
            manager.startTime = 2;
            manager.fadeImage = fade;
            appear = AddStep<TextAppear>("TextAppear");
            appear.textBox = text;
            appear.imageToAppear = Scenes.Obj("Box").AddComponent<Image>();
            appear.printDelay = 0.1f;
            appear.Text = new List<string> { "Hi!", "Yo" };
            blinking = Scenes.Obj("Blinking");
            ObjectEffect effect = AddStep<ObjectEffect>("Effect", appear.gameObject);
            effect.objectToEffect = blinking;
            effect.speed = 0.3f;
            swap = AddStep<MakeSomethingADispear>("Swap");
            swap.text = text;
            swap.printDelay = 0.1f;
            swap.stringToDraw = new List<string> { "Bye" };
            swapped = Scenes.Obj("Swapped");
            swap.toSwap = swapped;
            swap.maxSwap = 3;
            BasicEvent basic = AddStep<BasicEvent>("Basic");
            basic.text = text;
            basic.printDelay = 0.1f;
            manager.events = new List<EventTutorial> { appear, swap, basic };
        });
        // Half a second into the fade, alpha is about 0.5, checked to one decimal. By 1.5 s it is
        // fully transparent, and no text has been typed yet.
        Host.Wait(0.5f);
        Assert.Equal(0.5f, fade.color.a, 1);
        Host.Wait(1f);
        Assert.Equal(0f, fade.color.a);
        Assert.Equal("", text.text);

        // At 2.3 s the box is visible and two characters of "Hi!" have been typed. A tap during
        // typing completes the line instead of advancing.
        Host.Wait(0.8f);
        Assert.True(appear.imageToAppear.enabled);
        Assert.Equal("Hi", text.text);
        Tap();
        Assert.Equal("Hi!", text.text);
        // With an effect speed of 0.3, the Blinking object is inactive 0.35 s later.
        Host.Wait(0.35f);
        Assert.False(blinking.activeSelf);
        // Two taps lead to the full second line, "Yo". Another tap plus one extra frame ends the
        // step: the text is disabled and the blinking object is left active.
        Tap(2);
        Assert.Equal("Yo", text.text);
        Tap();
        Engine.Step(Dt);
        Assert.False(text.enabled);
        Assert.True(blinking.activeSelf);

        // The swap step toggles its target on its own. After 0.45 s it is inactive, and by about
        // 1.95 s it has swapped maxSwap (3) times and typed "Bye".
        Host.Wait(0.45f);
        Assert.False(swapped.activeSelf);
        Host.Wait(1.5f);
        Assert.Equal(3, swap.nbSwap);
        Assert.Equal("Bye", text.text);
        // A tap re-activates the swapped object. The basic step then types its line within 0.4 s.
        Tap();
        Assert.True(swapped.activeSelf);
        Host.Wait(0.4f);
        Assert.Equal("Mon", text.text);
        // Two taps and a frame finish the last step, and the manager then loads level 0.
        Tap(2);
        Engine.Step(Dt);
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void ShowHideBlinkAndFadeStepsChangeTheirTargets()
    {
        Scenes.Obj("Main Camera", null, 0, 0, -10, "MainCamera").AddComponent<Camera>();
        Image image = Scenes.Obj("Image").AddComponent<Image>();
        image.enabled = false;
        // The image starts disabled, so enabled being true can only come from StartEvent. The step
        // still waits for a tap before it is finished.
        DialogAppear show = AddStep<DialogAppear>("Show");
        show.imageToAppear = image;
        show.StartEvent();
        Assert.True(image.enabled);
        Tap();
        Assert.True(show.isFinish);
        DialogDisappear hide = AddStep<DialogDisappear>("Hide");
        hide.imageToDisappear = image;
        hide.StartEvent();
        Assert.False(image.enabled);

        // At speed 1, alpha is about 0.2 after 1 s and about 0.6 after 1.5 s. StopEvent restores
        // the color to plain white.
        DialogEffect effect = AddStep<DialogEffect>("Effect");
        effect.imageToEffect = image;
        effect.speed = 1;
        effect.StartEvent();
        Host.Wait(1f);
        Assert.Equal(0.2f, image.color.a, 1);
        Host.Wait(0.5f);
        Assert.Equal(0.6f, image.color.a, 1);
        effect.StopEvent();
        Assert.Equal(Color.white, image.color);
        // At speed 1 the fade-out is not finished after 0.5 s but has finished by 1.1 s, ending at
        // zero alpha.
        DialogFadeOut fadeOut = AddStep<DialogFadeOut>("FadeOut");
        fadeOut.imageToEffect = image;
        fadeOut.speed = 1;
        fadeOut.StartEvent();
        Host.Wait(0.5f);
        Assert.False(fadeOut.isFinish);
        Host.Wait(0.6f);
        Assert.True(fadeOut.isFinish);
        Assert.Equal(0f, image.color.a);

        // The target sits at world (1,1). With isUI set, the object is placed at the screen point
        // (740,500,0), which depends on the camera created at the top of this test. Without isUI,
        // it is placed at the target's world position.
        GameObject target = Scenes.Obj("Target", null, 1, 1);
        GameObject thing = Scenes.Obj("Thing", active: false);
        ObjectAppear appear = AddStep<ObjectAppear>("Appear");
        appear.objectToAppear = thing;
        appear.specificTarget = target;
        appear.isUI = true;
        appear.StartEvent();
        Assert.True(thing.activeSelf);
        Assert.Equal(new Vector3(740, 500, 0), thing.transform.position);
        appear.isUI = false;
        appear.StartEvent();
        Assert.Equal(target.transform.position, thing.transform.position);
        ObjectDisappear disappear = AddStep<ObjectDisappear>("Disappear");
        disappear.objectToDisappear = thing;
        disappear.StartEvent();
        Assert.False(thing.activeSelf);
    }

    [Fact]
    public void SoundAnimationAndCameraStepsPlayThenFinish()
    {
        GameObject cam = Scenes.Obj("Main Camera", null, 0, 0, -10, "MainCamera");
        cam.AddComponent<Camera>();
        PlaySound sound = AddStep<PlaySound>("Sound");
        sound.soundName = "Tuto_Pop";
        sound.StartEvent();
        // The sound step leaves its sound name in the audio manager's playing list, and it
        // finishes on a tap.
        Assert.Contains("Tuto_Pop", Fabric.FabricManager.Instance.playing);
        Tap();
        Assert.True(sound.isFinish);

        Animation anim = Scenes.Obj("Animated").AddComponent<Animation>();
        PlayAnimOnObject play = AddStep<PlayAnimOnObject>("Play");
        play.anim = anim;
        play.loop = true;
        // A looping animation step finishes at once but keeps the clip playing until StopEvent.
        play.StartEvent();
        Assert.True(anim.isPlaying);
        Assert.True(play.isFinish);
        Host.Wait(1.5f);
        Assert.True(anim.isPlaying);
        play.StopEvent();
        Host.Wait(1.5f);
        Assert.False(anim.isPlaying);

        MoveCamera move = AddStep<MoveCamera>("Move");
        move.start = Scenes.Obj("From", null, 0, 0, -10).transform;
        move.end = Scenes.Obj("To", null, 20, 0, -10).transform;
        // Going from x=0 to x=20, the camera is at about x=10 after 1 s (checked to whole units)
        // and has not finished. By 2.1 s it has finished at x=20.
        move.speed = 2;
        move.StartEvent();
        Host.Wait(1f);
        Assert.Equal(10f, cam.transform.position.x, 0);
        Assert.False(move.isFinish);
        Host.Wait(1.1f);
        Assert.True(move.isFinish);
        Assert.Equal(20f, cam.transform.position.x, 3);
    }

    [Fact]
    public void WaitStepsFinishOnTheirOwnInputOnly()
    {
        SymbolParserTutorial parser = TutorialGrid();
        WaitForButton button = AddStep<WaitForButton>("Button");
        // OnButton before StartEvent is ignored. Only a started step finishes on the button.
        button.OnButton();
        Assert.False(button.isFinish);
        button.StartEvent();
        button.OnButton();
        Assert.True(button.isFinish);

        WaitForSlide slide = AddStep<WaitForSlide>("Slide");
        slide.direction = WaitForSlide.SlideDirection.Right_Left_Down;
        slide.sensibility = 50;
        slide.StartEvent();
        // Neither the 100,100 swipe nor the -20,-20 swipe, which is under the sensibility of 50,
        // finishes the step. The -100,-100 swipe does.
        Host.Run("swipe 100 100");
        Host.Run("swipe -20 -20");
        Assert.False(slide.isFinish);
        Host.Run("swipe -100 -100");
        Assert.True(slide.isFinish);
        // After a restart, key input also counts: LeftArrow leaves the step unfinished, and
        // RightArrow finishes it.
        slide.StartEvent();
        Host.Run("key LeftArrow");
        Assert.False(slide.isFinish);
        Host.Run("key RightArrow");
        Assert.True(slide.isFinish);

        Text box = Get<Text>("DialogText");
        WaitForSymbol symbol = AddStep<WaitForSymbol>("Symbol");
        symbol.textBox = box;
        symbol.symbolParser = parser.gameObject;
        symbol.symbolKey = new List<string> { "Gavage_1" };
        symbol.failMessage = "Non";
        symbol.StartEvent();
        // After the grid is activated and 0.6 s pass, the posted list is cleared so that only
        // sounds from the draws below are counted.
        parser.OnActive(true);
        Host.Wait(0.6f);
        Fabric.FabricManager.Instance.posted.Clear();
        // The vertical stroke is wrong, so the fail message is shown and the step stays open.
        // After a 0.2 s pause, the horizontal stroke through the center finishes it. Across both
        // draws, exactly one "Symbol_Loose" event is posted.
        Host.Run("draw 1,0 1,1 1,2");
        Assert.Equal("Non", box.text);
        Assert.False(symbol.isFinish);
        Host.Wait(0.2f);
        Host.Run("draw 0,1 1,1 2,1");
        Assert.True(symbol.isFinish);
        Assert.Single(Fabric.FabricManager.Instance.posted, "Symbol_Loose");
        symbol.StopEvent();

        WaitForPuzzle puzzle = AddStep<WaitForPuzzle>("Puzzle");
        puzzle.textBox = box;
        puzzle.symbolParser = parser.gameObject;
        puzzle.key = new List<Vector2> { new Vector2(0, 2), new Vector2(1, 1), new Vector2(2, 0) };
        puzzle.failMessage = "Trop tard";
        puzzle.StartEvent();
        // The puzzle ignores the draw command even though it matches the key. After 10 s the fail
        // message appears.
        Host.Run("draw 0,2 1,1 2,0");
        Assert.False(puzzle.isFinish);
        Host.Wait(10f);
        Assert.Equal("Trop tard", box.text);
        Engine.mousePosition = Scenes.CellCenter(new Vector2(0, 2));
        Engine.mouseHeld = true;
        // Each coordinate is read from a single-digit "x,y" string. For example, "1,2" gives
        // (1,2). The held mouse passes 0,2 → 1,1 → 1,2 → 1,1 → 2,0, and this detour through 1,2
        // still completes the diagonal key.
        foreach (string cell in new[] { "0,2", "1,1", "1,2", "1,1", "2,0" })
        {
            Engine.mousePosition = Scenes.CellCenter(new Vector2(cell[0] - '0', cell[2] - '0'));
            Engine.Step(Dt);
        }
        Assert.True(puzzle.isFinish);
        Engine.mouseHeld = false;
    }

    [Fact]
    public void GridStepsShowHideBlinkAndRetextureTheCells()
    {
        SymbolParserTutorial parser = TutorialGrid();
        SymbolAppear appear = AddStep<SymbolAppear>("Appear");
        appear.symbolParser = parser.gameObject;
        // SymbolAppear activates the parser and shows its cells, and SymbolDisappear hides them.
        // The grid is then shown again so the next steps work on visible cells.
        appear.StartEvent();
        Assert.True(parser.activeBool);
        Assert.True(parser.getButton(new Vector2(1, 1)).activeSelf);
        SymbolDisappear disappear = AddStep<SymbolDisappear>("Disappear");
        disappear.symbolParser = parser.gameObject;
        disappear.StartEvent();
        Assert.False(parser.getButton(new Vector2(1, 1)).activeSelf);
        appear.StartEvent();

        GUITexture cell = parser.getButton(new Vector2(2, 1)).GetComponent<GUITexture>();
        SymbolButtonEffect effect = AddStep<SymbolButtonEffect>("Effect");
        effect.parser = parser.gameObject;
        effect.speed = 1;
        // After 0.3 s at speed 1, the cell's alpha is somewhere between 0.2 and 0.9.
        effect.StartEvent();
        Host.Wait(0.3f);
        Assert.InRange(cell.color.a, 0.2f, 0.9f);
        effect.StopEvent();

        EffectButtonTexture blink = AddStep<EffectButtonTexture>("Blink");
        blink.symbolParser = parser.gameObject;
        blink.coord = new Vector2(2, 1);
        blink.speed = 0.2f;
        // Blinking at speed 0.2 turns off only cell (2,1) by 0.25 s, while cell (1,1) stays
        // active. StopEvent leaves the cell active again.
        blink.StartEvent();
        Host.Wait(0.25f);
        Assert.False(cell.gameObject.activeSelf);
        Assert.True(parser.getButton(new Vector2(1, 1)).activeSelf);
        blink.StopEvent();
        Assert.True(cell.gameObject.activeSelf);

        ChangeButtonTexture change = AddStep<ChangeButtonTexture>("Change");
        change.symbolParser = parser.gameObject;
        change.coord = new Vector2(2, 1);
        change.texture = new Texture { name = "pivot" };
        // Only the cell at coord takes the new texture. Cell (1,1) keeps its "dot" texture.
        change.StartEvent();
        Assert.Equal("pivot", cell.texture.name);
        Assert.Equal("dot", parser.getButton(new Vector2(1, 1)).GetComponent<GUITexture>().texture.name);
    }
}
