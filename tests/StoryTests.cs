/*
 * Plays the tutorial from the title screen to its end by tapping through dialogue, tracing on the
 * tutorial grid and pressing arrow keys. Along the way it checks the step index, the dialogue line
 * and memo blinking. TapUntil advances until a condition holds, and on failure it reports the
 * current step and line. Trace waits for the parser to be active with at least half a second on
 * its timer before drawing. The run ends on the title with no ERROR entry in the log.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The tutorial's story, played from the title to its end.</summary>
public class StoryTests : GameTest
{
    /// <summary>
    /// Reads TutorialManager's private index_ field by reflection; the checks wait on this step
    /// number.
    /// </summary>
    static int Step { get { return (int)typeof(TutorialManager).GetField("index_", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(Get<TutorialManager>("TutorialManager")); } }
    static string Line { get { return Get<Text>("DialogText").text; } }
    static SymbolParserTutorial Parser { get { return Get<SymbolParserTutorial>("SymbolParser"); } }

    /// <summary>Taps a line at a time until the condition holds.</summary>
    static void TapUntil(Func<bool> condition, string what)
    {
        // At most 80 taps, 0.1 s apart, about 8 s, before the failure reports the step and line.
        for (int i = 0; i < 80 && !condition(); i++)
        {
            Host.Run("tap");
            Host.Wait(0.1f);
        }
        if (!condition()) Assert.Fail(what + " (step " + Step + ", line \"" + Line + "\")");
    }

    static void Trace(string cells)
    {
        while (!Parser.activeBool || Parser.timer < 0.5f) Engine.Step(Dt);
        Host.Run("draw " + cells);
        Host.Wait(0.1f);
    }

    static void AssertBlinks(GameObject memo)
    {
        // Compares visibility 0.6 s apart; a blinking memo must have flipped between the two
        // reads.
        bool shown = memo.activeSelf;
        Host.Wait(0.6f);
        Assert.NotEqual(shown, memo.activeSelf);
    }

    [Fact]
    public void StoryPlaysFromTheFirstLineToTheTitle()
    {
        StartTitle();
        Host.Click("TouchPad");
        Host.Wait(2f);
        Host.Click("NewGame");
        Host.Wait(2.5f);
        TapUntil(() => Step == 3 && Parser.activeBool, "first trace asked");
        Trace("0,1 1,1 2,1");
        // A wrong trace brings a reply line, and the right symbol is then traced.
        Assert.StartsWith("Ce n’est pas celui", Line);
        Trace("0,0 1,0 2,0 2,1 2,2 1,2 0,2 0,1 0,0");
        TapUntil(() => Step == 4 && Parser.activeBool, "farm asked");
        // the memo of the symbol asked blinks, and is hidden once it is traced
        GameObject memo1 = Engine.FindAny("MemoMutisme_1"), memo2 = Engine.FindAny("MemoMutisme_2");
        AssertBlinks(memo1);
        Trace("1,0 1,1 1,2");
        Assert.Equal("Fais une deuxième fois le symbole carré.", Line);
        Trace("0,0 1,0 2,0 2,1 2,2 1,2 0,2 0,1 0,0");
        Host.Wait(0.6f);
        Assert.False(memo1.activeSelf);
        TapUntil(() => Parser.activeBool, "second symbol asked");
        AssertBlinks(memo2);
        Assert.True(memo1.activeSelf);
        Trace("1,0 1,1 1,2");
        Assert.StartsWith("C’est n’est pas ça", Line);
        Trace("1,0 2,1 1,2 0,1 1,0");
        Assert.False(Get<MenaceBarTutorial>("MenaceBar").enabled);
        Assert.False(Get<Animator>("Monster").enabled);
        TapUntil(() => Step == 5 && GameObject.Find("map") != null, "map shown");
        Host.Run("key RightArrow");
        TapUntil(() => Step == 7 && Parser.activeBool, "second room asked");
        Trace("0,0 1,1 2,2");
        Assert.StartsWith("Tu vois bien", Line);
        Trace("0,1 1,1 2,1");
        for (int i = 0; i < 4; i++) { Host.Run("tap"); Host.Wait(0.1f); }
        Host.Run("key RightArrow");
        TapUntil(() => Step == 9 && Parser.activeBool, "combination asked");
        Trace("0,0 1,0 2,0 2,1 2,2 1,2 0,2 0,1 0,0");
        Trace("1,0 2,1 1,2 0,1 1,0");
        Trace("0,0 1,0 2,0 1,1 0,2 1,2 2,2");
        TapUntil(() => Step == 10, "final room");
        Assert.Null(GameObject.Find("MonstreEtranger"));
        Host.Run("key LeftArrow");
        Host.Run("key DownArrow");
        TapUntil(() => Step == 11 && Line.StartsWith("Ne te"), "puzzle asked");
        Host.Wait(2f);
        Trace("0,0 1,1 2,1");
        // A swipe follows the wrong trace before the retry line is checked.
        Host.Run("swipe 0 0");
        Assert.Equal("Ce n’est pas ça, recommence. ", Line);
        Trace("0,0 1,1 1,0 1,1 2,2");
        Assert.False(GameObject.Find("Spectre"));
        TapUntil(() => Application.loadedLevel == 0, "title loaded");
        Assert.DoesNotContain(logs, l => l.StartsWith("ERROR"));
    }
}
