using System;
using UnityEngine;

/// <summary>
/// The example host: registers the game's scenes, starts on the title as a player does and plays
/// typed commands, one a line (see Host.Run).
/// </summary>
public static class Program
{
    /// <summary>Starts on the title; with the argument "recorder" or "debug", on the symbol
    /// recorder or the debug helpers instead.</summary>
    public static void Main(string[] args)
    {
        Scenes.Register();
        if (args.Length > 0 && args[0] == "recorder") Engine.Build(Scenes.Recorder);
        else if (args.Length > 0 && args[0] == "debug") Engine.Build(Scenes.DebugHelpers);
        else Engine.LoadScene(0);
        Engine.Step(Host.Dt);
        Console.WriteLine("commands: click NAME (or a GUI button's label), key NAME, tap, swipe DX DY, draw X,Y ..., type TEXT, wait SECONDS, show NAME, quit");
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Console.WriteLine("> " + line);
            if (!Host.Run(line) || Application.quitRequested) break;
        }
    }
}
