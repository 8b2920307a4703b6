using System;
using System.IO;
using System.Linq;
using Host;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as the host does, on fresh prefs and static state, and feeds it host commands.
/// </summary>
public static class Play
{
    static StringWriter output;

    public static void Start(params (string key, int value)[] prefs)
    {
        Engine.Reset();
        SoundController.SoundInstance = null;
        AdsManager.Instance = null;
        GameController.level = 1;
        GameController.mode = 1;
        dotController.First = true;
        UnityPurchasing.paying = false;
        output = new StringWriter();
        Console.SetOut(output);
        foreach ((string key, int value) in prefs) PlayerPrefs.SetInt(key, value);
        Scenes.Register();
        Engine.Start("Start");
    }

    /// <summary>Runs the commands and returns what they printed.</summary>
    public static string Do(params string[] commands)
    {
        int from = output.GetStringBuilder().Length;
        foreach (string c in commands) Program.Do(c);
        Assert.Equal(0, Engine.errors);
        return output.ToString().Substring(from);
    }

    /// <summary>Opens a level through the Start screen and the level select.</summary>
    public static void Open(int mode, int level)
    {
        PlayerPrefs.SetInt("isStartForFirstTime", 0);
        PlayerPrefs.SetInt("mode" + mode, 1);
        PlayerPrefs.SetInt("Level" + level + "_" + mode, 1);
        Do("click mode" + mode, "click " + level);
    }

    public static T Find<T>() where T : UnityEngine.Object { return UnityEngine.Object.FindObjectOfType<T>(); }
    public static int Pref(string key) { return PlayerPrefs.GetInt(key); }

    public static string At(Vector3 p) { return p.x.ToString(System.Globalization.CultureInfo.InvariantCulture) + " " + p.y.ToString(System.Globalization.CultureInfo.InvariantCulture); }

    /// <summary>Draws the answer of the open level, 0-based dot indices, with one press and moves.</summary>
    public static string Draw(params int[] dots)
    {
        GameController gm = Find<GameController>();
        return Do(dots.Select((d, i) => (i == 0 ? "down " : "move ") + At(gm.listDot[d].transform.position)).ToArray());
    }
}
