using System;
using UnityEngine;

/// <summary>
/// Plays the engine's part: registers the scenes, loads SplashScene (or the scene named as the
/// first argument) and runs the commands read from standard input until it ends.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        Scenes.Register();
        EngineHost.LoadScene(args.Length > 0 ? args[0] : "SplashScene");

        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Commands.Run(line);
        }
    }
}
