/*
 * Exercises the title scene and the scenes around it. Covered are the menu buttons and their scene
 * loads, the blinking touch prompt, the music and sound switches and the level window. Also
 * covered are the music per scene, the travelling camera and a set of debug helper components.
 * MenuClips counts menu clips played by the sound manager to check a button's click sound. Alpha
 * reads a canvas group's alpha to tell which panel shows. Scenes are loaded by index and checked
 * through Application.loadedLevel.
 */
using System.Linq;
using Fabric;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The title screen, the level window, music and sound, the score scenes and the debug helpers.</summary>
public class TitleTests : GameTest
{
    static int MenuClips { get { return Get<AudioSource>("SoundManager").played.Count(c => c == "menu"); } }
    static float Alpha(string name) { return Get<CanvasGroup>(name).alpha; }

    [Fact]
    public void MenuIgnoresEarlyClicksThenEachButtonGoesToItsScene()
    {
        StartTitle();
        Host.Click("TouchPad");
        Host.Click("NewGame");
        // Clicks made right after the title starts do nothing, so the scene is still 0; after 2 s
        // the menu responds.
        Engine.Step(Dt);
        Assert.Equal(0, Application.loadedLevel);

        Host.Wait(2f);
        int clips = MenuClips;
        Host.Click("Credits");
        Assert.Equal(1, Application.loadedLevel);
        // Each menu button press plays one menu clip.
        Assert.Equal(clips + 1, MenuClips);
        Host.Click("Main Menu");
        Assert.Equal(0, Application.loadedLevel);

        Host.Click("TouchPad");
        Host.Click("Continue");
        // Continue selects level 1 and swaps the title for the level window.
        Assert.Equal(1, WorldMapButton.levelSelected);
        Assert.Equal(1f, Alpha("Fenetre"));
        Assert.Equal(0f, Alpha("Titre"));
        Assert.StartsWith("Empecher", Get<Text>("ObjectifSecondaire1").text);

        Host.Click("NewGame");
        // NewGame stops every playing Fabric event and loads scene 2.
        Assert.Empty(FabricManager.Instance.playing);
        Assert.Equal(2, Application.loadedLevel);
    }

    [Fact]
    public void TouchPromptBlinksUntilATouchRevealsTheMenu()
    {
        StartTitle();
        // The prompt is shown at 1.4 s, hidden at 1.6 s and shown again at 2.0 s.
        Host.Wait(1.4f);
        Assert.Equal(1f, Alpha("Touch"));
        Host.Wait(0.2f);
        Assert.Equal(0f, Alpha("Touch"));
        Host.Wait(0.4f);
        Assert.Equal(1f, Alpha("Touch"));

        float titleX = GameObject.Find("Titre").transform.position.x;
        // commands the host cannot carry out print why and leave the game as it is
        foreach (string command in new[] { "draw 0,0 1,1", "key Foo", "wait x", "swipe 10" }) Assert.True(Host.Run(command));
        Assert.Equal(1f, Alpha("Touch"));
        Host.Run("click TouchPad");
        foreach (string button in new[] { "NewGame", "Continue", "Credits", "Music", "Sound" }) Assert.NotNull(GameObject.Find(button));
        Assert.Null(GameObject.Find("Touch"));
        Assert.Null(GameObject.Find("TouchPad"));
        // Touching removes the prompt and touch pad and moves the title 300 units to the right.
        Assert.Equal(titleX + 300, GameObject.Find("Titre").transform.position.x);
    }

    [Fact]
    public void MusicAndSoundSwitchesFlipWithTheirSprites()
    {
        StartTitle();
        Host.Click("TouchPad");
        Assert.Contains("Music_Menu", FabricManager.Instance.playing);
        Host.Click("Music");
        Engine.Step(Dt);
        Assert.False(AudioManager.music);
        // Turning music off stops all Fabric events and turning it on posts Music_Menu again; each
        // switch also swaps its sprite.
        Assert.Empty(FabricManager.Instance.playing);
        Assert.Equal("MusicOff", Get<Image>("Music").sprite.name);
        Host.Click("Music");
        Engine.Step(Dt);
        Assert.True(AudioManager.music);
        Assert.Contains("Music_Menu", FabricManager.Instance.playing);
        Assert.Equal("MusicOn", Get<Image>("Music").sprite.name);

        Host.Click("Sound");
        Engine.Step(Dt);
        Assert.False(AudioManager.sound);
        Assert.Equal("SoundOff", Get<Image>("Sound").sprite.name);
        int clips = MenuClips;
        // Turning sound back on plays one menu clip.
        Host.Click("Sound");
        Assert.True(AudioManager.sound);
        Assert.Equal(clips + 1, MenuClips);
    }

    [Fact]
    public void LevelWindowShowsTheBestScoreAndObjectivesAndContinuesOrCloses()
    {
        StartTitle();
        ScoreSave save = Get<ScoreSave>("ScoreSave");
        save.scoreLevel1 = 4321;
        save.level1Objectif2 = true;
        Host.Click("TouchPad");
        Host.Click("Level 1");
        // Before the 2 s delay the level window stays hidden.
        Assert.Equal(0f, Alpha("Fenetre"));
        Host.Wait(2f);
        Host.Click("Continue");
        Host.Click("Level 1");
        Assert.Equal("4321", Get<Text>("Score").text);
        // Objective 2 is stored as met and shows [REUSSI]; objective 1 does not.
        Assert.EndsWith("[REUSSI]", Get<Text>("ObjectifSecondaire2").text);
        Assert.DoesNotContain("[REUSSI]", Get<Text>("ObjectifSecondaire1").text);

        Host.Click("Retour");
        Assert.Equal(0f, Alpha("Fenetre"));
        Assert.Equal(1f, Alpha("Titre"));

        Host.Click("Continue");
        // With levelSelected set to 0, Continuer loads scene 3.
        WorldMapButton.levelSelected = 0;
        Host.Click("Continuer");
        Assert.Equal(3, Application.loadedLevel);

        StartTitle();
        // After a fresh title and a score of 700, Continuer loads scene 5 and the score is back to
        // 0.
        Get<Scoring>("ScoreManager").Score = 700;
        Host.Click("TouchPad");
        Host.Click("Continue");
        Host.Click("Continuer");
        Assert.Equal(5, Application.loadedLevel);
        Assert.Equal(0, Score);
    }

    [Fact]
    public void ChargementForwardsToTheLevel()
    {
        StartTitle();
        // Scene 5 forwards to scene 4 within one step.
        Engine.LoadScene(5);
        Engine.Step(Dt);
        Assert.Equal(4, Application.loadedLevel);
    }

    [Fact]
    public void MusicFollowsTheSceneAndTheKeptObjectsSurviveEachLoad()
    {
        StartTitle();
        Assert.Contains("Music_Menu", FabricManager.Instance.playing);
        Engine.LoadScene(2);
        Engine.Step(Dt);
        Assert.Equal(new[] { "Music_Ingame" }, FabricManager.Instance.playing);
        Engine.LoadScene(4);
        Engine.Step(Dt);
        // Scene 4 posts Clock once on load and again after 60 s.
        Assert.Single(FabricManager.Instance.posted, "Clock");
        Host.Wait(60f);
        Assert.Equal(2, FabricManager.Instance.posted.Count(e => e == "Clock"));
        Engine.LoadScene(8);
        Engine.Step(Dt);
        Assert.Contains("gameOverMusic", Get<AudioSource>("SoundManager").played);
        Engine.LoadScene(9);
        Engine.Step(Dt);
        Assert.Contains("victoryMusic", Get<AudioSource>("SoundManager").played);
        Engine.LoadScene(0);
        Engine.Step(Dt);
        // Back on the title, ScoreSave and ScoreManager exist once each, so the kept objects are
        // not duplicated across loads.
        Assert.Single(Engine.FindAll("ScoreSave"));
        Assert.Single(Engine.FindAll("ScoreManager"));
    }

    [Fact]
    public void TitleCameraTravelsThroughItsCheckpointsInALoop()
    {
        StartTitle();
        TravellingCamera travelling = Get<TravellingCamera>("Main Camera");
        System.Collections.Generic.List<Vector3> targets = new System.Collections.Generic.List<Vector3> { travelling.target };
        // Over 900 steps each new target is recorded; the camera must go through positions 2 to 7,
        // then back to 1 and 2.
        for (int i = 0; i < 900; i++)
        {
            Engine.Step(Dt);
            if (travelling.target != targets[targets.Count - 1]) targets.Add(travelling.target);
        }
        Assert.Equal(new[] { travelling.position2, travelling.position3, travelling.position4, travelling.position5, travelling.position6, travelling.position7, travelling.position1, travelling.position2 }, targets.Take(8));
    }

    [Fact]
    public void DebugHelpersAnswerClicksAndTouches()
    {
        Engine.Build(Scenes.DebugHelpers);
        Host.Wait(0.5f);
        // The single GUI label is a frame time such as "16.7 ms (60 fps)".
        Assert.Matches(@"^\d+\.\d ms \(\d+ fps\)$", GUI.labels.Single());
        Assert.Equal(Color.green, Get<Renderer>("Monster").material.color);
        Assert.NotNull(Get<Monsters>("Monster").bordelbar);
        Assert.DoesNotContain("ANGRY", logs);
        // Setting angry logs ANGRY on the next step.
        Get<MonsterState>("Monster").angry = true;
        Engine.Step(Dt);
        Assert.Contains("ANGRY", logs);

        BordelBar.BarAmount = 0.5f;
        Host.Click("Cube");
        // Clicking the cube lowers the bar by 0.01, from 0.5 to 0.49.
        Assert.Equal(0.49f, BordelBar.BarAmount, 4);
        Assert.False(Get<isTouch>("TouchMe").touch);
        // another object of the same tag is not this one
        Scenes.Obj("Other", null, 3, -3, tag: "Touchable").AddComponent<Collider>();
        Host.Click("Other");
        Assert.False(Get<isTouch>("TouchMe").touch);

        Host.Click("TouchMe");
        Assert.True(Get<isTouch>("TouchMe").touch);
        Host.Click("Quack");
        // Clicking Quack plays its clip exactly once.
        Assert.Equal(new[] { "quack" }, Get<AudioSource>("Quack").played);
    }
}
