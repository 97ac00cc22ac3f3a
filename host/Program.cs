// The start: does the Unity player's part and no more. It registers the scenes by build index and
// name, builds each one in code when it loads, loads scene 0, then reads a player's input as text
// commands, one a line, until the input ends. Each command runs frames.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    static readonly Vector3 Empty = new Vector3(-50, -50, 0);
    static int placed;

    public static void Main()
    {
        Start();
        string line;
        while ((line = Console.ReadLine()) != null) Command(line);
    }

    public static void Start()
    {
        Engine.Reset();
        Engine.scenes = new (string, Action)[] { ("MainMenu", MainMenu), ("selectionLEVEl 1", Selection), ("MainGame", MainGame) };
        Engine.Load(0);
        Engine.Step();
    }

    public static void Command(string line)
    {
        var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        var named = w.Skip(1).Select(n => Engine.all.Find(g => g.name == n)).ToArray();
        if (w.Length == 2 && w[0] == "click" && named[0] != null)
        {
            var at = named[0].transform.position;
            var b = named[0].GetComponent<Button>();
            Tap(at, at, named[0].activeInHierarchy && b && b.interactable ? b.onClick : null);
        }
        else if (line.Trim() == "key escape")
        {
            Input.Key();
            Engine.Step();
        }
        else if (w.Length == 2 && w[0] == "wait" && float.TryParse(w[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float s))
        {
            for (int i = 0; i < Math.Round(s / Engine.FrameTime); i++) Engine.Step();
        }
        else if (w.Length > 0)
        {
            Engine.Out.WriteLine("unknown command or name: " + line);
        }
    }

    /// <summary>A mouse press at one point and, a frame later, its release at the other; a button's click comes with the release.</summary>
    static void Tap(Vector3 at, Vector3 to, Action click)
    {
        Input.Press(at);
        Engine.Step();
        Input.mousePosition = to;
        Input.Release();
        click?.Invoke();
        Engine.Step();
    }

    /// <summary>Each object gets a spot of its own, three units from the next.</summary>
    static GameObject Obj(string name, Transform parent = null, string tag = "Untagged")
    {
        var g = new GameObject(name) { tag = tag };
        g.transform.position = new Vector3(3 + 3 * (placed % 10), 3 + 3 * (placed / 10), 0);
        placed++;
        if (parent) g.transform.parent = parent;
        return g;
    }

    static T Add<T>(string name, Transform parent = null, string tag = "Untagged") where T : Component, new() =>
        Obj(name, parent, tag).AddComponent<T>();

    static void Btn(string name, Action click, Transform parent = null) => Add<Button>(name, parent).onClick = click;

    /// <summary>The SoundManager with its eight clips; in a later scene its own Awake destroys it.</summary>
    static void AddSoundManager()
    {
        var g = Obj("SoundManager");
        g.AddComponent<AudioSource>();
        var sounds = g.AddComponent<SoundManager>();
        foreach (var f in typeof(SoundManager).GetFields().Where(f => f.FieldType == typeof(AudioClip)))
            f.SetValue(sounds, new AudioClip(f.Name));
    }

    static void MainMenu()
    {
        AddSoundManager();
        Add<AudioSource>("MusicManager");
        Add<CrossPromotion>("CrossPromotion");
        Add<AdsInappManager>("AdsInappManager");
        Add<PopUpManager>("PopupCanvas");
        var menu = Add<mainMENUScript>("mainMENUScript");
        Btn("PlayBTN", menu.PlayBTN);
        Btn("Remove_Ads", menu.Remove_Ads);
        Btn("Privacy_Policy", menu.Privacy_Policy);
        Btn("RateBTN", menu.RateBTN);
        Btn("MoreBTN", menu.MoreBTN);
    }

    static void Selection()
    {
    }

    static void MainGame()
    {
    }
}
