using System;
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using Xunit;

// The engine stand-in's state is static, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A run of the game in a fresh data folder, played as the host plays it; what it prints is kept.
/// </summary>
public abstract class Run : IDisposable
{
    protected readonly string data = Directory.CreateTempSubdirectory().FullName;
    protected readonly StringWriter output = new StringWriter();
    private readonly TextWriter console = Console.Out;

    protected Run()
    {
        Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", data);
        Console.SetOut(output);
    }

    public void Dispose()
    {
        Console.SetOut(console);
        Directory.Delete(data, true);
    }

    protected string Save
    {
        get { return File.ReadAllText(Path.Combine(data, "save.txt")); }
    }

    protected static GameController Game
    {
        get { return Get<GameController>("GameController"); }
    }

    protected void Start(string save = null)
    {
        if (save != null)
        {
            File.WriteAllText(Path.Combine(data, "save.txt"), save);
        }
        Player.Play();
        Player.Frame();
    }

    /// <summary>
    /// From the menu to the road in the given car, as a player clicks it.
    /// </summary>
    protected void Drive(string save = null, string car = "Bug Car")
    {
        Start(save);
        Click("Play");
        Click(car);
        Click("Play");
    }

    protected static GameObject Find(string name)
    {
        return GameObject.Find(name);
    }

    protected static T Get<T>(string name)
    {
        return GameObject.Find(name).GetComponent<T>();
    }

    protected static string Text(string name)
    {
        return Get<TextMeshProUGUI>(name).text;
    }

    protected static string Text(string name, int child)
    {
        return Find(name).transform.GetChild(child).GetComponent<TextMeshProUGUI>().text;
    }

    protected static void Click(string name)
    {
        Player.Click(Find(name));
        if (Player.Frame())
        {
            Player.Frame();
        }
    }

    protected static void Frames(float seconds)
    {
        for (int i = 0; i < Math.Round(seconds / Time.fixedDeltaTime); i++)
        {
            Player.Frame();
        }
    }

    /// <summary>
    /// The texts of the message boxes open under Canvas, oldest first.
    /// </summary>
    protected static string[] Alerts()
    {
        Transform canvas = Find("Canvas").transform;
        return Enumerable.Range(0, canvas.childCount).Select(canvas.GetChild)
            .Where(t => t.gameObject.name == "MessageBox(Clone)")
            .Select(t => t.GetChild(0).GetComponent<TextMeshProUGUI>().text).ToArray();
    }
}
