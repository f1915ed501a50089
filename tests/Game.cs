using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The game as the start runs it, on a save of its own, with frames run at once.</summary>
public sealed class Game : IDisposable
{
    readonly string save = Path.Combine(Path.GetTempPath(), "tap-" + Guid.NewGuid() + ".txt");
    readonly StringWriter output = new StringWriter();
    public readonly Runner Runner;

    public Game(bool closeDaily = true)
    {
        Runner = new Runner(output);
        Environment.SetEnvironmentVariable("TAP_SAVE", save);
        Start();
        if (closeDaily) Click("Close Miscellaneous");
        Frames(1);
    }

    /// <summary>Builds the scene anew on the same save, as a later launch does.</summary>
    public void Start()
    {
        Translator.Language = -1;
        Spawner.level = 0;
        Spawner.currentMonster = null;
        Scene.Build();
        Frames(2);
    }

    public string Output { get { return output.ToString(); } }
    public string Screen { get { return Runner.Show(); } }
    public void Click(string name) { Runner.Click(name); }
    public void Tap(int count = 1) { Runner.Tap(count); }
    public void Wait(float seconds) { Runner.Wait(seconds); }
    public void Frames(int count) { for (int i = 0; i < count; i++) PlayerLoop.Frame(); }

    public static float Gold { get { return PlayerPrefsManager.GetCurrencyAmount("gold"); } }
    public static Monster Monster { get { return Spawner.currentMonster.GetComponent<Monster>(); } }

    public void Dispose()
    {
        File.Delete(save);
        Assert.Empty(PlayerLoop.errors);
    }
}
