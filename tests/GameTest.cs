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

    protected static GetItem Manager => Get<GetItem>("GameManager");

    /// <summary>Inspects the item the first time, or takes it straight into the hand.</summary>
    protected static void Take(string item)
    {
        bool seen = Get<RotateAr>(item).See;
        Do("look " + item, "tap GetItem.Get");
        if (!seen) Do("tap GetItem.OutSee");
        Assert.Equal(item, Manager.itemObj.name);
    }

    protected static string UseOn(string target) => Do("look " + target, "tap GetItem.Use");

    protected static void Craft(params string[] items)
    {
        StartLevel();
        for (int i = 0; i < 3; i++)
        {
            Take(items[i]);
            UseOn((i + 1).ToString());
        }
        Do("wait 0.1");
    }

    public void Dispose() => Assert.True(Engine.Exceptions.Count == 0, string.Join("\n", Engine.Exceptions));
}
