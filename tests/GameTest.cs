using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Base of the tests: a fresh engine and fresh game statics for each test, and host input helpers.</summary>
public abstract class GameTest
{
    protected const float Dt = 0.02f;
    protected readonly List<string> logs = new List<string>();

    protected GameTest()
    {
        Engine.Reset();
        Engine.log = logs.Add;
        AudioManager.sound = AudioManager.music = true;
        Fabric.FabricManager.Instance.Stop(0);
        Fabric.FabricManager.Instance.posted.Clear();
    }

    protected static void Run(float seconds)
    {
        for (float t = 0; t < seconds - 1e-4f; t += Dt) Engine.Step(Dt);
    }

    protected static void Tap()
    {
        Engine.touches.Add(new Touch { phase = TouchPhase.Began });
        Engine.Step(Dt);
        Engine.touches.Clear();
    }

    protected static GameObject Make(string name, Transform parent = null)
    {
        GameObject go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent);
        return go;
    }
}
