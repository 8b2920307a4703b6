using System;
using System.Globalization;
using System.IO;
using UnityEngine;

namespace Host
{
    /// <summary>
    /// The start of the game: loads the Start scene, then reads one command a line until input ends:
    /// show, click NAME, down X Y, move X Y, up, key NAME, frames N. All but show let a frame pass.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            PlayerPrefs.Use("playerprefs.txt");
            Scenes.Register();
            Engine.Start("Start");
            string line;
            while (!Engine.quit && (line = Console.ReadLine()) != null) Do(line);
        }

        public static void Do(string command)
        {
            string[] w = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            string verb = w.Length == 0 ? "" : w[0];
            try
            {
                if (verb == "show")
                {
                    Console.Write(Engine.View());
                    return;
                }
                if (verb == "frames")
                {
                    for (int i = int.Parse(w[1]); i > 0 && !Engine.quit; i--) Engine.Frame();
                    return;
                }
                if (verb == "click" && !Engine.Click(command.Trim().Substring(5).Trim())) Console.WriteLine("No active button " + command.Trim().Substring(5).Trim());
                if (verb == "down") Engine.Press(Number(w[1]), Number(w[2]));
                if (verb == "move") Engine.Move(Number(w[1]), Number(w[2]));
                if (verb == "up") Engine.Release();
                if (verb == "key") Engine.Key(w[1]);
            }
            catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
            {
                Console.WriteLine("Commands: show, click NAME, down X Y, move X Y, up, key NAME, frames N");
                return;
            }
            Engine.Frame();
        }

        static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }
    }
}
