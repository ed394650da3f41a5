/*
 * Reads commands from standard input, one a line, and drives the game frame by frame, each frame
 * advancing Step seconds. Start registers the scenes, asks for build index 1 and runs two frames.
 * The engine carries out a queued load at the end of a frame, so the menu's scripts first get
 * Start and Update in the second frame. A command presses a button found in the Scenes.Buttons
 * list, sends a key, waits, or has Scenes.Player touch a trigger found among Engine.Objects. Other
 * commands switch rewarded videos, print the scene tree and saved prefs, or quit.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part: starts at the main menu, then runs the typed commands one a line, printing the game's log.
/// </summary>
public static class Commands
{
    /// <summary>
    /// Seconds per simulated frame; a wait of 1 second runs Math.Round(1 / 0.02) = 50 frames.
    /// </summary>
    public const float Step = 0.02f;
    /// <summary>
    /// Only the keys among these that exist are printed by show, each read as an int.
    /// </summary>
    static readonly string[] PrefsKeys = { "Selected_level", "unlockLevel", "XP", "RateIt", "RateUs", "RemoveAds", "TruckSelected" };

    public static void Main()
    {
        Start();
        string line;
        // Ends at the end of input or when Run returns false on quit.
        while ((line = Console.ReadLine()) != null && Run(line)) { }
    }

    public static void Start()
    {
        Scenes.Register();
        Application.LoadLevelAsync(1);
        Engine.Frame(Step);
        Engine.Frame(Step);
    }

    /// <summary>Runs one command; false on quit.</summary>
    public static bool Run(string line)
    {
        // Empty entries are dropped, so extra spaces are harmless; a blank line is neither echoed
        // nor run.
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return true;
        Console.WriteLine("> " + line);
        try
        {
            switch (words[0])
            {
                // "click PlayLevel 3" looks for a button calling PlayLevel(3); a missing method
                // word or a non-number argument is caught below as "Cannot read".
                case "click": Click(words[1], words.Length > 2 ? int.Parse(words[2]) : (int?)null); break;
                // Any key other than escape fails the guard and reaches the unknown-command
                // branch; the frame makes the press visible to scripts as keyDown for that frame
                // only.
                case "key" when words[1] == "escape": Engine.PressKey(KeyCode.Escape); Engine.Frame(Step); break;
                case "wait": Wait(float.Parse(words[1], CultureInfo.InvariantCulture)); break;
                case "enter": Touch(words[1], "OnTriggerEnter", 1); break;
                case "stay": Touch(words[1], "OnTriggerStay", words.Length > 2 ? int.Parse(words[2]) : 1); break;
                case "exit": Touch(words[1], "OnTriggerExit", 1); break;
                // Any word other than "on" turns rewarded videos off.
                case "video": ConsoliAds.Instance.rewardedVideoAvailable = words[1] == "on"; break;
                case "show": Show(); break;
                case "quit": return false;
                default: Console.WriteLine("Unknown command: " + line); break;
            }
        }
        catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
        {
            Console.WriteLine("Cannot read: " + line);
        }
        return true;
    }

    public static void Wait(float seconds)
    {
        // The count is rounded to whole frames, so a wait shorter than half a step runs no frame,
        // and a negative wait runs none either.
        for (int i = (int)Math.Round(seconds / Step); i > 0; i--) Engine.Frame(Step);
    }

    /// <summary>Presses the button on screen whose OnClick calls that method with that argument.</summary>
    static void Click(string method, int? arg)
    {
        // Every registered button with that method and argument, whether or not it is shown; this
        // lets the two messages below tell "no such button" from "not usable now".
        var listed = Scenes.Buttons.Where(b => b.method == method && b.arg == arg).ToList();
        // Usable means active in the hierarchy, interactable, and with no Image or an enabled one;
        // the first such match is taken, so when several dialogs register "home" only the visible
        // one counts.
        var found = listed.FirstOrDefault(b => b.button.gameObject.activeInHierarchy && b.button.interactable
            && (b.button.GetComponent<Image>() is not Image image || image.enabled));
        // FirstOrDefault on a tuple gives a default tuple with a null button, hence the null check
        // rather than a null result.
        if (listed.Count == 0) Console.WriteLine("No button in this scene calls " + method + " " + arg);
        else if (found.button == null) Console.WriteLine("That button is not on screen or is locked");
        else
        {
            // The engine drops the argument array when the method takes no parameters, so
            // parameterless handlers get an empty array here.
            Engine.Call(found.target, method, arg == null ? new object[0] : new object[] { arg.Value });
            Engine.Frame(Step);
        }
    }

    /// <summary>The player's collider touches a trigger: one message and one frame a step.</summary>
    static void Touch(string name, string message, int steps)
    {
        // Takes the first active object with that name in build order; inactive ones are skipped,
        // so a parking zone must be on before it can be entered.
        var target = Engine.Objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        if (target == null || Scenes.Player == null)
        {
            Console.WriteLine("No trigger on screen named " + name);
            return;
        }
        // Stops early if the trigger goes inactive, for example when a script switches the zone
        // off during a stay.
        for (int i = 0; i < steps && target.activeInHierarchy; i++)
        {
            Engine.Trigger(target, message, Scenes.Player);
            Engine.Frame(Step);
        }
    }

    static void Show()
    {
        Console.WriteLine($"scene {Application.loadedLevelName}, time scale {Time.timeScale}");
        // Roots only; Lines walks down from each, and inactive roots print nothing.
        foreach (var root in Engine.Objects.Where(o => o.transform.parent == null))
            foreach (var shown in Lines(root, "  ")) Console.WriteLine(shown);
        Console.WriteLine("PlayerPrefs: " + string.Join(", ", PrefsKeys.Where(PlayerPrefs.HasKey).Select(k => k + "=" + PlayerPrefs.GetInt(k))));
    }

    /// <summary>An active object with what it shows, then its active children.</summary>
    static IEnumerable<string> Lines(GameObject gameObject, string indent)
    {
        // Because recursion only descends into shown objects, checking activeSelf here amounts to
        // checking activeInHierarchy.
        if (!gameObject.activeSelf) yield break;
        var shown = string.Join(", ", Describe(gameObject));
        yield return indent + gameObject.name + (shown.Length > 0 ? ": " + shown : "");
        foreach (Transform child in gameObject.transform)
            foreach (var line in Lines(child.gameObject, indent + "  ")) yield return line;
    }

    static IEnumerable<string> Describe(GameObject gameObject)
    {
        var t = gameObject.transform;
        if (gameObject.GetComponent<Text>() is Text text) yield return "\"" + text.text + "\"";
        // A disabled image prints "image off", a partial fill prints two decimals such as "fill
        // 0.35", and a full one prints "image".
        if (gameObject.GetComponent<Image>() is Image image) yield return !image.enabled ? "image off" : image.fillAmount < 1 ? $"fill {image.fillAmount:0.00}" : "image";
        if (gameObject.GetComponent<Button>() is Button button) yield return button.interactable ? "button" : "locked";
        if (gameObject.GetComponent<AudioSource>() is AudioSource source && source.isPlaying) yield return "playing";
        if (gameObject.GetComponent<Camera>() is Camera camera) yield return "camera, far " + camera.farClipPlane;
        if (gameObject.GetComponent<AudioListener>() is AudioListener listener && !listener.enabled) yield return "listener off";
        if (gameObject.GetComponent<Light>() is Light light) yield return $"light {light.intensity:0.00}, angle {t.eulerAngles.x:0}";
        // "held" means kinematic; the truck is built kinematic in Level1.
        if (gameObject.GetComponent<Rigidbody>() is Rigidbody body) yield return (body.isKinematic ? "held" : "free") + " at " + t.position;
        if (gameObject.GetComponent<Animation>() is Animation animation) yield return animation.isPlaying ? "animating" : "stopped";
        if (gameObject.GetComponent<SWS.splineMove>() is SWS.splineMove mover) yield return (mover.paused ? "paused" : "moving") + " at " + t.position;
        if (gameObject.GetComponent<Renderer>() is Renderer renderer) yield return "materials " + string.Join(" ", renderer.materials.Select(m => m.name));
        if (gameObject.GetComponent<TireRotation>() != null) yield return $"turned {t.eulerAngles.x:0}";
        if (gameObject.GetComponent<Arrowm>() != null || gameObject.GetComponent<LookAtTargetController>() != null) yield return $"facing {t.eulerAngles.y:0}";
        if (gameObject.GetComponent<RCC_Camera>() is RCC_Camera follow && follow.playerCar != null) yield return "following " + follow.playerCar.name;
    }
}
