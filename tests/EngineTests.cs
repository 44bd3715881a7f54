/*
 * Runs a tutorial scene built by hand, with a manager whose startTime is 1 s and two WaitForTouch
 * steps in its events list. A tap before that second finishes nothing, and each later tap finishes
 * the current step in list order. A finished step is disabled on the next frame. One frame after
 * the last step, scene 0 is loaded: the tutorial's objects are gone, and only the object passed to
 * DontDestroyOnLoad survives.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class EngineTests : GameTest
{
    [Fact]
    public void TutorialStepsRunInOrderThenTheTitleLoads()
    {
        WaitForTouch first = null, second = null;
        GameObject kept = null;
        Engine.RegisterScene(0, "TitleScreenv2", () => Make("Title"));
        Engine.RegisterScene(2, "TutorielGold", () =>
        {
            TutorialManager manager = Make("TutorialManager").AddComponent<TutorialManager>();
            manager.startTime = 1f;
            manager.fadeImage = Make("Fade").AddComponent<Image>();
            first = Make("First").AddComponent<WaitForTouch>();
            second = Make("Second").AddComponent<WaitForTouch>();
            manager.events = new List<EventTutorial> { first, second };
            kept = Make("Kept");
            Object.DontDestroyOnLoad(kept);
        });
        Engine.LoadScene(2);

        Host.Run("tap");
        Assert.False(first.isFinish);
        Host.Wait(1f);
        Host.Run("tap");
        Assert.True(first.isFinish);
        Engine.Step(Dt);
        Assert.False(first.enabled);
        Host.Run("tap");
        Assert.True(second.isFinish);
        Assert.Equal(2, Application.loadedLevel);
        Engine.Step(Dt);

        Assert.Equal(0, Application.loadedLevel);
        Assert.NotNull(GameObject.Find("Title"));
        Assert.Null(GameObject.Find("TutorialManager"));
        // The == here goes through UnityEngine.Object's operator, which counts a destroyed object
        // as null. Assert.Null checks for a null reference, which a destroyed object is not, so it
        // would fail.
        Assert.True(first == null);
        Assert.NotNull(GameObject.Find("Kept"));
    }
}
