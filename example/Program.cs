using System;
using UnityEngine;

/// <summary>
/// The start: does Unity's part for the game. It builds the scene, runs its first frames, then
/// reads one command a line from standard input; the save stays for the next start.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Console.WriteLine("Save: " + System.IO.Path.GetFullPath(PlayerPrefs.Path));
        Scene.Build();
        var runner = new Runner(Console.Out) { RealTime = true };
        runner.Wait(0.1f);
        Console.WriteLine("Ready. Commands: tap [N], click NAME, wait S, show, quit");
        string line;
        while ((line = Console.ReadLine()) != null && runner.Run(line)) { }
    }
}
