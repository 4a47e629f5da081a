using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine stand-in is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from a fresh engine with the example's scenes and empty prefs.</summary>
public abstract class Play
{
    readonly StringWriter log = new StringWriter();

    protected Play()
    {
        Host.Reset();
        Scenes.Register();
        Console.SetOut(log);
    }

    protected static GuiManager Gui => GuiManager.instance;
    protected static int Scene => SceneManager.GetActiveScene().buildIndex;
    protected static int Panel => Array.FindIndex(Gui.uiPanels, p => p.activeSelf);
    protected static MyDelegate Dialog => Find<MyDelegate>();
    protected static T Find<T>() => Host.Active().Select(g => g.GetComponent<T>()).LastOrDefault(c => c != null);
    protected static bool[] Shown(GameObject[] objects) => objects.Select(g => g.activeSelf).ToArray();
    protected static void Set(string key, int value) => PlayerPrefs.SetInt(key, value);
    protected static int Get(string key) => PlayerPrefs.GetInt(key);
    protected string Log => log.ToString();

    /// <summary>How often the activity was asked for this method.</summary>
    protected int Calls(string method) => Log.Split('\n').Count(line => line.StartsWith("android:") && line.Contains("." + method + "("));

    protected static void Open(int scene)
    {
        SceneManager.LoadScene(scene);
        Host.Frame();
    }

    /// <summary>A later launch: the coins are kept.</summary>
    protected static void Keep(int cash)
    {
        Set("STARTINGOFFFFF", 33);
        Set("totalCash", cash);
    }
}
