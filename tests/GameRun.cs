using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// The engine stand-in holds one scene at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts a scene through the example's own code, as a new launch with the saved lines given
/// (none: a first run), and runs the example's commands, returning what they printed.
/// </summary>
public static class GameRun
{
    static StringWriter output;
    static bool isRegistered;

    public static string prefsPath
    {
        get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); }
    }

    public static string Start(string scene, params string[] savedLines)
    {
        if (!isRegistered)
        {
            Scenes.Register();
            isRegistered = true;
        }

        EngineHost.Reset();
        File.WriteAllLines(prefsPath, savedLines);
        output = new StringWriter();
        Console.SetOut(output);
        EngineHost.LoadScene(scene);
        return output.ToString();
    }

    /// <summary>
    /// A returning player's main scene with a round started.
    /// </summary>
    public static void StartRound(params string[] savedLines)
    {
        Start("MainScene", savedLines.Length == 0 ? new[] { "tutorialStatus=1" } : savedLines);
        Run("frames 10", "click startBtn", "frames 1");
    }

    public static string Run(params string[] commands)
    {
        int start = output.GetStringBuilder().Length;
        foreach (var command in commands)
        {
            Commands.Run(command);
        }

        return output.ToString().Substring(start);
    }

    public static GameObject Find(string name)
    {
        return GameObject.Find(name);
    }

    public static T Get<T>(string name)
    {
        return Find(name).GetComponent<T>();
    }

    public static Transform boat
    {
        get { return Find("boat").transform; }
    }

    /// <summary>
    /// The boat's heading in degrees, left positive.
    /// </summary>
    public static float heading
    {
        get
        {
            float z = Find("boat").transform.rotation.eulerAngles.z;
            return z > 180 ? z - 360 : z;
        }
    }

    public static void Place(string name, float x, float y)
    {
        Find(name).transform.position = new Vector3(x, y, 0);
    }

    public static int Count(string text, string pattern)
    {
        return Regex.Matches(text, Regex.Escape(pattern)).Count;
    }
}
