using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Loads the example's scenes and drives them through the host as the engine would, with fresh
/// preferences, time and statics for each test; Log is what the frames printed.
/// </summary>
public abstract class Play
{
    readonly StringWriter log = new StringWriter();

    protected Play()
    {
        Console.SetOut(log);
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
        mainmenu.isBackToMainMenu = false;
        Application.platform = RuntimePlatform.LinuxPlayer;
        Host.axes.Clear();
        Scenes.Register();
    }

    protected string Log { get { return log.ToString(); } }

    protected int Count(string line)
    {
        return Log.Split('\n').Count(l => l.TrimEnd() == line);
    }

    protected static void Open(int level)
    {
        Host.Load(level);
        Host.Frame(Host.step);
    }

    protected static GameObject Find(string name)
    {
        return Host.Find(name);
    }

    protected static void Click(string name)
    {
        Host.Click(Find(name));
    }

    protected static string Text(string name)
    {
        return Find(name).GetComponent<TextMesh>().text;
    }

    /// <summary>Opens level 3 with the second excavator chosen and digs until the dumper drives.</summary>
    protected static GameObject Dig()
    {
        PlayerPrefs.SetInt("choice", 1);
        Open(3);
        Click("joystick");
        Host.Wait(3);
        return Find("dumper");
    }

    /// <summary>Runs coarse frames, for long waits.</summary>
    protected static void Run(float seconds, float step)
    {
        for (float t = 0; t < seconds; t += step)
            Host.Frame(step);
    }
}
