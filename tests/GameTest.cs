using System;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts the example's host on a new device: no saved values, Menu loaded.</summary>
public abstract class GameTest : IDisposable
{
    protected GameTest() => PlayerPrefs.DeleteAll();

    protected static string Do(params string[] commands) => string.Concat(commands.Select(Host.Do));

    protected static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();

    protected static bool Logged(string line) => Engine.Log.Contains(line);

    /// <summary>Menu, Play, and the level once the day's intro is over.</summary>
    protected static void StartLevel(string difficulty = "0")
    {
        Host.Start();
        Do("choose PowerMod " + difficulty, "tap StartSceneM.Play", "wait 8");
        Assert.Equal("Level", Engine.Scene);
    }

    public void Dispose() => Assert.Empty(Engine.Exceptions);
}
