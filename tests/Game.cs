using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in's statics are shared: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test plays in a fresh temporary Assets folder, through the start's scenes and commands.</summary>
public abstract class Game : IDisposable
{
    readonly string assets = Path.Combine(Path.GetTempPath(), "assets-" + Guid.NewGuid().ToString("N"));

    protected Game()
    {
        foreach (string folder in new[] { "Lesson", "Major", "Person" })
            Directory.CreateDirectory(Path.Combine(assets, "Resources", folder));
        Application.dataPath = assets;
        Engine.Reset();
    }

    public void Dispose() => Directory.Delete(assets, true);

    protected static string Files(string folder) =>
        string.Join(",", Directory.GetFiles(Path.Combine(Application.dataPath, "Resources", folder), "*.bin").Select(Path.GetFileName).OrderBy(f => f, StringComparer.Ordinal));

    protected static string Do(params string[] lines) => string.Join("\n", lines.Select(Program.Do));
    protected static GameObject Find(string name) => GameObject.Find(name);
    protected static T Find<T>(string name) => GameObject.Find(name).GetComponent<T>();
    protected static string Text(string name) => Find<Text>(name).text;
    protected static Datacontrol Data => Find<Datacontrol>("Data");
    protected static defensecontrol Defence => Find<defensecontrol>("defensecontrol");

    /// <summary>The start's first frame, then each command.</summary>
    protected static void Play(params string[] lines) { Program.Start(); Do(lines); }

    /// <summary>From the course screen into the battle with these courses chosen.</summary>
    protected static void Battle(params string[] courses)
    {
        Program.Start();
        foreach (string course in courses) Do("click " + course, "click 选课");
        Do("click 开始学期", "wait 0.02");
    }

    protected static string[] Rows(string list)
    {
        Transform t = Find(list).transform;
        return Enumerable.Range(0, t.childCount).Select(i => t.GetChild(i).GetComponent<lessoncontrol>().lesson.name).ToArray();
    }
}
