using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// The engine stand-in keeps static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts each test from empty preferences, as the example starts the game, and keeps what the
/// game logs.
/// </summary>
static class Game
{
    static StringWriter log;

    public static void Fresh()
    {
        PlayerPrefs.DeleteAll();
        AudioListener.pause = false;
        log = new StringWriter();
        Console.SetOut(log);
    }

    public static void Menu()
    {
        Program.Load(0);
    }

    public static void Level(int level)
    {
        Fresh();
        PlayerPrefs.SetInt("Level", level);
        Program.Load(1);
    }

    public static void Run(params string[] lines)
    {
        foreach (var line in lines)
        {
            Program.Run(line);
        }
    }

    public static int Logged(string text) => Regex.Matches(log.ToString(), Regex.Escape(text)).Count;

    public static GameObject Find(string name) => GameObject.Find(name);

    public static T Find<T>(string name) => GameObject.Find(name).GetComponent<T>();
}
