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

    /// <summary>Starts afresh, or on a saved game holding these prefs.</summary>
    public static void Start(params (string key, int value)[] prefs)
    {
        Engine.Reset();
        SoundController.SoundInstance = null;
        AdsManager.Instance = null;
        GameController.level = 1;
        GameController.mode = 1;
        dotController.First = true;
        UnityPurchasing.paying = false;
        Time.deltaTime = 0.02f;
        output = new StringWriter();
        Console.SetOut(output);
        if (prefs.Length > 0)
        {
            PlayerPrefs.SetInt("isStarForFirstTime", 0);
            PlayerPrefs.SetInt("isStartForFirstTime", 0);
        }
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

    /// <summary>Starts on a saved game where this level is open, and opens it through the Start screen.</summary>
    public static GameController Open(int mode, int level, params (string, int)[] prefs)
    {
        Start(prefs.Append(("mode" + mode, 1)).Append(("Level" + level + "_" + mode, 1)).ToArray());
        Do("click mode" + mode, "click " + level);
        return Find<GameController>();
    }

    public static T Find<T>() where T : UnityEngine.Object { return UnityEngine.Object.FindObjectOfType<T>(); }
    public static int Pref(string key) { return PlayerPrefs.GetInt(key); }

    public static string At(Vector3 p) { return p.x.ToString(System.Globalization.CultureInfo.InvariantCulture) + " " + p.y.ToString(System.Globalization.CultureInfo.InvariantCulture); }

    /// <summary>The open level's answer, as the game's own Euler gives it for a hint.</summary>
    public static int[] Answer()
    {
        ToaDoController toaDo = Find<ToaDoController>();
        toaDo.Euler();
        int[] answer = toaDo.ListDapAn.ToArray();
        toaDo.ListDapAn.Clear();
        return answer;
    }

    /// <summary>Presses the lit dot, then moves to each dot that lights up next, as long as one does.</summary>
    public static void FollowHint()
    {
        GameController gm = Find<GameController>();
        string verb = "down ";
        for (int step = 0; step < 100 && !gm.win; step++)
        {
            Do("frames 1");
            dotController lit = gm.listDot.Take(gm.toaDo.NumberDot).FirstOrDefault(d => d.sp.color == Color.green);
            if (lit == null) return;
            Do(verb + At(lit.transform.position));
            verb = "move ";
        }
    }

    /// <summary>
    /// Draws through these dots of the open level (0-based) with a press and moves, then lets the
    /// frame pass in which the game sees the last move.
    /// </summary>
    public static string Draw(params int[] dots)
    {
        GameController gm = Find<GameController>();
        return Do(dots.Select((d, i) => (i == 0 ? "down " : "move ") + At(gm.listDot[d].transform.position)).Append("frames 1").ToArray());
    }
}
