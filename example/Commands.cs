using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The typed commands, one a line, that stand in for a player's hands and the device.
/// </summary>
public static class Commands
{
    public const string USAGE = "Commands: frames N | click NAME | touch X Y | drag X1 Y1 X2 Y2 N | pause | resume | show";

    public static void Run(string line)
    {
        // Runs of spaces count as one, so a blank or all-space line gives no words and is ignored.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
            return;

        // A missing argument or a number that does not parse prints the usage instead of ending
        // the command loop.
        try
        {
            switch (words[0])
            {
                case "frames":
                    Frames(int.Parse(words[1], CultureInfo.InvariantCulture));
                    break;
                case "click":
                    if (!EngineHost.Click(words[1]))
                        Console.WriteLine("No active, interactable button named " + words[1]);
                    break;
                case "touch":
                    // The touch is followed by one frame so the game gets to see it.
                    EngineHost.Touch(Pixels(words[1], words[2]));
                    EngineHost.RunFrame();
                    break;
                case "drag":
                    Drag(Pixels(words[1], words[2]), Pixels(words[3], words[4]), int.Parse(words[5], CultureInfo.InvariantCulture));
                    break;
                case "pause":
                case "resume":
                    // Both words share one case; the flag is true only for pause.
                    EngineHost.SendApplicationPause(words[0] == "pause");
                    break;
                case "show":
                    Console.Write(EngineHost.Show());
                    break;
                default:
                    Console.WriteLine(USAGE);
                    break;
            }
        }
        catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
        {
            Console.WriteLine(USAGE);
        }
    }

    static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            EngineHost.RunFrame();
        }
    }

    /// <summary>
    /// A viewport point (0..1 across and up) in screen pixels.
    /// </summary>
    static Vector2 Pixels(string x, string y)
    {
        // Invariant culture keeps "0.5" a half in any locale. On a 1080 x 1920 screen, "0.5 0.25"
        // gives (540, 480).
        return new Vector2(float.Parse(x, CultureInfo.InvariantCulture) * Screen.width, float.Parse(y, CultureInfo.InvariantCulture) * Screen.height);
    }

    /// <summary>
    /// Presses at the start for a frame, moves to the end over the given frames, then releases.
    /// </summary>
    static void Drag(Vector2 from, Vector2 to, int frames)
    {
        EngineHost.Mouse(from, true, false);
        EngineHost.RunFrame();
        // With frames 4 the point moves to 25, 50, 75 and 100 percent of the way. With 0 or less
        // the moves are skipped, so nothing divides by zero. The whole drag takes frames + 2
        // frames.
        for (int i = 1; i <= frames; i++)
        {
            EngineHost.Mouse(from + (to - from) * ((float)i / frames), false, false);
            EngineHost.RunFrame();
        }

        EngineHost.Mouse(to, false, true);
        EngineHost.RunFrame();
    }
}
