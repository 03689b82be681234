using System;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;
using Xunit;

// The engine stand-in is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from an empty world at time 0 and drives the scenes of example/ by its commands.</summary>
public abstract class SceneTest
{
    protected const string SettingsFile = "/mnt/sdcard/welreno/files/fileText.txt";
    static readonly string folder = Path.Combine(Path.GetTempPath(), "player-tests");

    protected SceneTest()
    {
        Scenes.Register();
        Engine.Reset();
        Commands.RealTime = false;
        Directory.CreateDirectory(folder);
        Directory.CreateDirectory(Path.GetDirectoryName(SettingsFile));
        Clip(Path.GetFullPath(Scenes.LogoClip), 60000);
    }

    protected static void Run(params string[] lines)
    {
        foreach (var line in lines) Commands.Run(line);
    }

    protected static GameObject Obj(string name) => Engine.Objects.First(o => o.name == name);
    protected static T Get<T>(string name) => Obj(name).GetComponent<T>();

    /// <summary>The settings file with these lines; none removes it.</summary>
    protected static void Settings(params string[] lines)
    {
        if (lines.Length == 0) File.Delete(SettingsFile);
        else File.WriteAllLines(SettingsFile, lines);
    }

    /// <summary>An MP4 header whose `mvhd` box gives the duration.</summary>
    protected static string Clip(string name, int milliseconds)
    {
        string path = Path.Combine(folder, name);
        var mvhd = Box("mvhd", new byte[12].Concat(BigEndian(1000)).Concat(BigEndian(milliseconds)).Concat(new byte[80]).ToArray());
        File.WriteAllBytes(path, Box("ftyp", Encoding.ASCII.GetBytes("isom\0\0\0\0")).Concat(Box("moov", mvhd)).ToArray());
        return path;
    }

    static byte[] Box(string type, byte[] body) => BigEndian(8 + body.Length).Concat(Encoding.ASCII.GetBytes(type)).Concat(body).ToArray();
    static byte[] BigEndian(int value) => BitConverter.GetBytes(value).Reverse().ToArray();
}
