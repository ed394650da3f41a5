using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts the game at the main menu, as host/ does, with fresh PlayerPrefs and static state.</summary>
public abstract class GameTest
{
    readonly StringWriter log = new StringWriter();

    protected GameTest()
    {
        PlayerPrefs.DeleteAll();
        GameConstants.GameJustStarted = true;
        GameConstants.isWatchVideoPlayLevel = false;
        GSSInAppPurchases.PaidForTest = false;
        ConsoliAds.Instance.rewardedVideoAvailable = true;
        Console.SetOut(log);
        Commands.Start();
    }

    protected string Log => log.ToString();

    protected static void Run(params string[] lines)
    {
        foreach (var line in lines) Commands.Run(line);
    }

    /// <summary>The active object of that name, else the first inactive one.</summary>
    protected static GameObject Find(string name) =>
        Engine.Objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy) ?? Engine.Objects.First(o => o.name == name);

    protected static bool Active(string name) => Engine.Objects.Any(o => o.name == name && o.activeInHierarchy);

    protected static string Shown(string name) => Find(name).GetComponent<UnityEngine.UI.Text>().text;

    /// <summary>Level n unlocked and chosen from level selection, its objective on screen.</summary>
    protected static void StartLevel(int n)
    {
        PlayerPrefs.SetInt("unlockLevel", n);
        Run("click playButton", "click PlayLevel " + n, "wait 8.5");
    }

    /// <summary>Level n started and its objective accepted.</summary>
    protected static void Begin(int n)
    {
        StartLevel(n);
        Run("click Ok_dailoug_pressed", "wait 2.5");
    }
}
