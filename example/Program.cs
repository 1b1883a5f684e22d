// The start: plays the engine's part. It builds the game's one scene, opens at the splash over the
// main menu, then reads commands, one a line, from the keyboard or a piped file, and runs frames.
// PlayerPrefs are kept in PlayerPrefs.txt in the working folder between starts, as on a device.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each input line is split into words and passed to Run, followed by a Host.Flush, until input
/// ends.
/// </summary>
public static class Program
{
    const string Help = "commands: wait S | press KEY | hold KEY | release KEY | menu Play|Characters|Store|GameModes | click OBJECT METHOD [ARG] | gui CAPTION | show   (# starts a comment)";

    /// <summary>
    /// A relative path, so the file is read from and written to the current working folder.
    /// </summary>
    const string PrefsFile = "PlayerPrefs.txt";

    public static void Main()
    {
        // The host is reset and PlayerPrefs loaded before the scene is built, so saved values are
        // already in place when Host.Load wakes the scripts.
        Host.Reset();
        PlayerPrefs.Load(PrefsFile);
        GameScene.Build();
        Host.Load();
        Console.WriteLine(Help);
        string line;
        // ReadLine returns null at end of input, for example when a piped file runs out.
        while ((line = Console.ReadLine()) != null)
        {
            // Everything from the first '#' is dropped, so "wait 2 # settle" becomes "wait 2".
            int hash = line.IndexOf('#');
            // A null separator array splits on any whitespace and drops empties, so blank or
            // comment-only lines give no words.
            string[] words = (hash < 0 ? line : line.Substring(0, hash)).Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length > 0)
                Run(words);
            // Flush runs after every line, including lines with no command.
            Host.Flush();
        }
        // Prefs are saved only after input ends normally.
        PlayerPrefs.Save(PrefsFile);
    }

    static void Run(string[] words)
    {
        // The words after the command are rejoined with single spaces.
        string rest = string.Join(" ", words.Skip(1));
        switch (words[0])
        {
            case "wait":
                // The invariant culture makes "0.5" parse the same on every machine; text that
                // isn't a number throws.
                Host.Run(float.Parse(rest, CultureInfo.InvariantCulture));
                break;
            case "press":
                Host.Press(Key(rest));
                // One Step right after a press lets the key be seen for a frame; hold and release
                // take no step.
                Host.Step();
                break;
            case "hold":
                Host.Hold(Key(rest));
                break;
            case "release":
                Host.Release(Key(rest));
                break;
            // An unknown menu name fails the guard and falls through to default, which prints the
            // help.
            case "menu" when GameScene.Menu.ContainsKey(rest):
                GameScene.Menu[rest]();
                break;
            case "click":
                Click(words);
                break;
            case "gui":
                Host.PressGui(rest);
                Host.Step();
                break;
            case "show":
                Show();
                break;
            default:
                Console.WriteLine(Help);
                break;
        }
    }

    static KeyCode Key(string name)
    {
        // The key name is matched case-insensitively, so "space" gives KeyCode.Space; an unknown
        // name throws.
        return (KeyCode)Enum.Parse(typeof(KeyCode), name, true);
    }

    /// <summary>A UI button: SendMessage on the named object, with an int or text argument.</summary>
    static void Click(string[] words)
    {
        // At least an object and a method are needed; with fewer words the target stays null and
        // the usage message is printed.
        GameObject target = words.Length > 2 ? Host.Find(words[1]) : null;
        if (target == null)
        {
            Console.WriteLine("no such object: click OBJECT METHOD [ARG]");
            return;
        }
        // A fourth word that parses as an int is sent as a number, so "3" gives 3; otherwise all
        // the remaining words are sent joined as one string.
        if (words.Length < 4)
            target.SendMessage(words[2]);
        else if (int.TryParse(words[3], out int number))
            target.SendMessage(words[2], number);
        else
            target.SendMessage(words[2], string.Join(" ", words.Skip(3)));
    }

    /// <summary>What the screen shows.</summary>
    static void Show()
    {
        GameObject canvas = Host.Find("Canvas");
        // Lists only the canvas's direct children that are active in the hierarchy.
        string panels = string.Join(", ", canvas.transform.Cast<Transform>().Where(t => t.gameObject.activeInHierarchy).Select(t => t.name));
        Console.WriteLine("time " + Time.time.ToString("F2", CultureInfo.InvariantCulture) + "s  panels: " + panels);
        foreach (Transform panel in canvas.transform)
            foreach (Transform child in panel)
                if (child.gameObject.activeInHierarchy && child.GetComponent<Text>() is Text text)
                    Console.WriteLine("  " + child.name + ": " + text.text);
        if (GUI.lastLabel != null)
            Console.WriteLine("  label: " + GUI.lastLabel);
        GameObject player = GameObject.FindGameObjectWithTag("Player");
        if (player != null)
            Console.WriteLine("player " + Pose(player) + (player.GetComponent<PlayerMove>().enabled ? ", running" : ", standing"));
        // First throws if no child of Characters is active.
        GameObject shown = Host.Find("Characters").transform.Cast<Transform>().First(t => t.gameObject.activeSelf).gameObject;
        Console.WriteLine("selection: " + Host.Find("CharacterName").GetComponent<Text>().text + ", " + Pose(shown)
            + (Host.Find("BuyButton").activeSelf ? ", buy button" : "") + (Host.Find("BuyCoinsPrompt").activeSelf ? ", buy-coins prompt" : ""));
        string[] scenery = { "Spectator", "Kid", "WranglerBrown", "FarmerAndWheel", "PoliceCar", "Smoker", "Smoke", "Egg", "Main Camera" };
        GameObject menuCharacter = Enumerable.Range(1, 12).Select(i => Host.Find("MenuCharacter" + i)).First(go => go.activeSelf);
        Console.WriteLine("scene: " + Pose(menuCharacter) + ", " + string.Join(", ", scenery.Select(name => Pose(Host.Find(name))))
            + (Camera.main.GetComponent<OldFilmEffect>().enabled ? ", old film on" : ", old film off"));
        SoundManager sound = GameObject.FindGameObjectWithTag("SoundManager").GetComponent<SoundManager>();
        Console.WriteLine("music: " + Music(sound.mainAudioSource) + ", " + Music(sound.secondaryAudioSource));
        // Both values read 0 when the key has never been saved.
        Console.WriteLine("coins " + PlayerPrefs.GetInt(SharedPreferences.existingCoins, 0) + ", high score " + PlayerPrefs.GetInt(SharedPreferences.highScore, 0));
    }

    static string Pose(GameObject go)
    {
        Animator animator = go.GetComponent<Animator>();
        // An object inactive in the hierarchy shows as "hidden"; otherwise the animator state,
        // when there is an animator, comes before the position.
        string pose = go.activeInHierarchy ? (animator != null ? animator.currentState + " " : "") + "at " + go.transform.position : "hidden";
        return go.name + " " + pose;
    }

    static string Music(AudioSource source)
    {
        // Prints "-" unless the source is playing and has a clip.
        return source.isPlaying && source.clip != null ? source.clip.name + " at volume " + source.volume : "-";
    }
}
