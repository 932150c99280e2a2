using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game afresh, as `dotnet run --project play` does, and types its commands
/// through the start's own command reader. Static state is emptied first.
/// </summary>
public abstract class GameTest
{
    private StringWriter output = new StringWriter();

    protected GameTest()
    {
        Engine.Reset();
        foreach (FieldInfo field in typeof(GameManager).Assembly.GetTypes()
            .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
            .Where(f => !f.IsLiteral && !f.IsInitOnly))
        {
            field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
        }
        Console.SetOut(output);
        Host.Start();
    }

    /// <summary>Runs the commands; false once the game has quit.</summary>
    protected static bool Run(params string[] commands)
    {
        bool running = true;
        foreach (string command in commands)
        {
            running = Host.Run(command);
        }
        return running;
    }

    /// <summary>What the game has printed since the last call.</summary>
    protected string Printed()
    {
        string text = output.ToString();
        output.GetStringBuilder().Clear();
        return text;
    }

    protected static GameObject Obj(string name)
    {
        return UnityEngine.Object.FindObjectsOfType<GameObject>(true).First(o => o.name == name);
    }

    protected static T Script<T>() where T : UnityEngine.Object
    {
        return UnityEngine.Object.FindObjectsOfType<T>(true).First();
    }

    protected static string Scene()
    {
        return SceneManager.GetActiveScene().name;
    }

    /// <summary>Career mode, track n with n tracks open, the track view skipped.</summary>
    protected static void Play(int level)
    {
        PlayerPrefs.SetInt("trackcounter", Math.Max(level, PlayerPrefs.GetInt("trackcounter")));
        Run("tap CareerModeBtn", "wait 0.1", "tap Track" + level, "wait 5", "tap SkipTrackBtn");
    }

    /// <summary>Ploughs level 2 to the win dialog and its stars.</summary>
    protected static void WinLevel2()
    {
        Play(2);
        Run("tap GasButton", "enter Player plowfield 341", "wait 10");
    }
}
