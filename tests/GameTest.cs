using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the game as the host does, with its saves in a fresh temporary folder.
/// </summary>
public abstract class GameTest : IDisposable
{
    readonly string folder = Directory.CreateTempSubdirectory("mining-test").FullName;
    readonly StringWriter output = new StringWriter();
    readonly TextWriter console = Console.Out;

    protected GameTest()
    {
        Console.SetOut(output);
        Host.Start(folder);
    }

    protected static Data data => DataManager.instance.data;

    /// <summary>What the host printed since the last call.</summary>
    protected string Output()
    {
        string text = output.ToString();
        output.GetStringBuilder().Clear();
        return text;
    }

    protected static void Do(params string[] commands)
    {
        foreach (string command in commands) Host.Run(command);
    }

    protected static bool Shows(string name) => Host.Look().Split('\n').Any(l => l.Trim() == name || l.Trim().StartsWith(name + ":"));

    protected void Restart() => Host.Start(folder);

    /// <summary>A returning player in the game scene, the start message closed; arrange edits the save first.</summary>
    protected void InGame(Action arrange = null)
    {
        Do("wait 2.5");
        arrange?.Invoke();
        DataManager.instance.Save();
        Restart();
        Do("wait 2.5", "click Play", "wait 0.1");
        if (Shows("Resume")) Do("click Resume", "wait 0.1");
        Do("click MessageClose");
    }

    /// <summary>A new player through the name screen and the tutorial's pages.</summary>
    protected static void NewPlayer()
    {
        Do("wait 2.5", "click Play", "wait 0.1", "type Name Ana", "toggle Emblem103", "click Next", "wait 0.1");
        for (int page = 0; page < 3; page++) Do("wait 3.1", "click Next");
    }

    public void Dispose()
    {
        Engine.Quit();
        Console.SetOut(console);
        Directory.Delete(folder, true);
        Assert.DoesNotContain("Exception:", output.ToString());
    }
}
