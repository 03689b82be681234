using System;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Threading;
using UnityEngine;

/// <summary>
/// The host's commands, one a line: scene, wait, send, key, touch, click, aim, mouse and print.
/// </summary>
public static class Commands
{
    /// <summary>Whether `wait` keeps the frames in step with the clock; the tests run them at once.</summary>
    public static bool RealTime;

    public static void Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // Only spaces separate words, so a tab stays inside a word. A blank line, or one whose
        // first word starts with #, does nothing.
        if (words.Length == 0 || words[0].StartsWith("#")) return;
        switch (words[0])
        {
            case "scene":
                Engine.Load(int.Parse(words[1]));
                break;
            case "wait":
                Wait(Number(words[1]));
                break;
            case "send":
                var receiver = GameObject.Find(words[1]) ?? throw new ArgumentException("no active object " + words[1]);
                // The rest of the line after the method name goes as one string with its spaces
                // kept: "send Main Play a b" passes "a b". With no more words the argument is
                // null.
                receiver.SendMessage(words[2], words.Length > 3 ? Rest(line, 3) : null);
                break;
            case "key":
                Engine.PressKey(Enum.Parse<KeyCode>(words[1]));
                break;
            case "touch":
                // With fewer than two numbers the drag is zero.
                Engine.Touch(words.Length > 2 ? new Vector2(Number(words[1]), Number(words[2])) : new Vector2(0, 0));
                break;
            case "click":
                Engine.Click(Rest(line, 1));
                break;
            case "aim":
                var from = Named(words[1]).transform;
                // Turns the first object to face the second object's position.
                from.rotation = Quaternion.LookRotation(Named(words[2]).transform.position - from.position);
                break;
            case "mouse":
                Engine.Mouse(Number(words[1]), Number(words[2]), words[3]);
                break;
            case "print":
                foreach (var o in Engine.Objects)
                {
                    Console.WriteLine(o);
                    foreach (var c in o.Components) Console.WriteLine("    " + c);
                }
                break;
            default:
                throw new ArgumentException("unknown command " + words[0]);
        }
    }

    static void Wait(float seconds)
    {
        var clock = Stopwatch.StartNew();
        // Rounds to whole frames of FrameTime: 0.5 s gives 25 frames, and 0.005 s gives none.
        int frames = (int)Math.Round(seconds / Engine.FrameTime);
        for (int i = 1; i <= frames; i++)
        {
            Engine.Frame();
            // This is how far the run is ahead of the wall clock: if frame 1 finishes after 3 ms,
            // it is 20 − 3 = 17 ms ahead. A late frame is not slept, so the frames after it run at
            // once until they catch up.
            int ahead = (int)(i * Engine.FrameTime * 1000 - clock.ElapsedMilliseconds);
            if (RealTime && ahead > 0) Thread.Sleep(ahead);
        }
    }

    /// <summary>
    /// The invariant culture reads "0.5" the same way in any locale.
    /// </summary>
    static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

    static string Rest(string line, int skip) => line.Split(' ', skip + 1, StringSplitOptions.RemoveEmptyEntries)[skip].Trim();

    /// <summary>
    /// Searches every object of the scene, inactive ones too, and takes the first with that name.
    /// </summary>
    static GameObject Named(string name) => Engine.Objects.FirstOrDefault(o => o.name == name) ?? throw new ArgumentException("no object " + name);
}
