using System;
using UnityEngine;

/// <summary>
/// The example host: registers the game's scenes, starts on the title as a player does and plays
/// typed commands, one a line (see Host.Run).
/// </summary>
public static class Program
{
    public static void Main()
    {
        Scenes.Register();
        Engine.LoadScene(0);
        Engine.Step(Host.Dt);
        Console.WriteLine("commands: click NAME, key NAME, tap, swipe DX DY, draw X,Y ..., type TEXT, wait SECONDS, show NAME, quit");
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Console.WriteLine("> " + line);
            if (!Host.Run(line) || Application.quitRequested) break;
        }
    }
}
