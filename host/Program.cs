// The start: does the Unity player's part and no more. It registers the scenes by build index and
// name, builds each one in code when it loads, loads scene 0, then reads a player's input as text
// commands, one a line, until the input ends. Each command runs frames.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds the scene builders and the command reader. The only shared state is the placement counter,
/// which sets every built object's position.
/// </summary>
public static class Program
{
    /// <summary>
    /// A point away from every built object. Obj starts at (3, 3) and only adds, so (-50, -50) is
    /// more than one unit from all of them, and a tool moved there touches nothing. Swipes start
    /// here, and drags park the tool here between targets.
    /// </summary>
    static readonly Vector3 Empty = new Vector3(-50, -50, 0);
    /// <summary>
    /// Counts objects built since the program started. Start does not reset it, so a scene built
    /// again gets new spots further along the grid.
    /// </summary>
    static int placed;

    /// <summary>
    /// Runs until standard input ends; a blank line is read and ignored.
    /// </summary>
    public static void Main()
    {
        Start();
        string line;
        while ((line = Console.ReadLine()) != null) Command(line);
    }

    /// <summary>
    /// Engine.Reset clears objects, coroutines, contacts and saved values first, so tests can call
    /// Start again. The scenes' order is their build index for SceneManager.LoadScene(int). Their
    /// names must match exactly for LoadScene(string), which yields -1 (no load) for an unknown
    /// name. The single Step runs the menu's first Start and Update, whose output MenuTests reads.
    /// </summary>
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
        // Looks up each word after the command as an object name, taking the first match in
        // creation order, active or not; an unknown word gives null. For wait, swipe and key these
        // lookups go unused.
        var named = w.Skip(1).Select(n => Engine.all.Find(g => g.name == n)).ToArray();
        if (w.Length == 2 && (w[0] == "click" || w[0] == "tap") && named[0] != null)
        {
            var at = named[0].transform.position;
            var b = named[0].GetComponent<Button>();
            // Press and release both fall on the object's position. Only a click on an active,
            // interactable Button invokes its onClick. A tap only lets scripts that read Input see
            // a press and release there, which is how the selection tests choose a model.
            Tap(at, at, w[0] == "click" && named[0].activeInHierarchy && b && b.interactable ? b.onClick : null);
        }
        else if (w.Length == 3 && w[0] == "swipe" && Num(w[1], out float dx) && Num(w[2], out float dy))
        {
            // A press at Empty and a release offset by (dx, dy), with no object and no click; for
            // example, swipe -100 40 releases at (-150, -10).
            Tap(Empty, new Vector3(Empty.x + dx, Empty.y + dy, 0), null);
        }
        else if (w.Length > 2 && w[0] == "drag" && named.All(g => g != null) && named[0].GetComponent<DragingScript>())
        {
            // The press on the tool is the scene's pointer-down event, which calls OneDown.
            Input.Press(named[0].transform.position);
            named[0].GetComponent<DragingScript>().OneDown();
            // This frame lets the scripts see the press before the pointer moves.
            Engine.Step();
            // The tool follows the pointer in one frame, and the contact starts or ends in the next.
            foreach (var target in named.Skip(1))
                foreach (var at in new[] { target.transform.position, Empty })
                {
                    // Returning to Empty after each target ends its contact, so a target named
                    // twice is entered twice and the tool leaves one target before reaching the
                    // next.
                    Input.mousePosition = at;
                    Engine.Step();
                    Engine.Step();
                }
            // The release comes after the last return to Empty, so no contact is open when it
            // happens; its frame lets the scripts react to it.
            Input.Release();
            Engine.Step();
        }
        else if (w.Length == 2 && w[0] == "key" && w[1] == "escape")
        {
            // The key lasts one frame, since Step clears it at the end.
            Input.Escape();
            Engine.Step();
        }
        else if (w.Length == 2 && w[0] == "wait" && Num(w[1], out float s))
        {
            // Rounds seconds to whole frames of 0.1 s: wait 1.5 runs 15 frames, wait 2.9 runs 29,
            // and a wait under 0.05 s runs none.
            for (int i = 0; i < Math.Round(s / Engine.FrameTime); i++) Engine.Step();
        }
        else if (w.Length > 0)
        {
            // Also reached for a click on an unknown name, a drag with an unknown name or whose
            // first object has no DragingScript, or a number that doesn't parse. A blank line
            // prints nothing.
            Engine.Out.WriteLine("unknown command or name: " + line);
        }
    }

    /// <summary>
    /// Invariant culture, so 1.5 parses the same under any system locale.
    /// </summary>
    static bool Num(string text, out float value) =>
        float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value);

    /// <summary>A mouse press at one point and, a frame later, its release at the other; a button's click comes with the release.</summary>
    static void Tap(Vector3 at, Vector3 to, Action click)
    {
        Input.Press(at);
        Engine.Step();
        Input.mousePosition = to;
        Input.Release();
        // The click runs after the release is set and before the frame, so its effects print
        // before that frame's Start and Update output.
        click?.Invoke();
        Engine.Step();
    }

    /// <summary>Each object gets a spot of its own, three units from the next.</summary>
    static GameObject Obj(string name, Transform parent = null, string tag = "Untagged")
    {
        var g = new GameObject(name) { tag = tag };
        // Ten spots a row, three units apart, so no two built colliders come within the one unit
        // at which Engine.Physics makes them touch. For example, the thirteenth object, with
        // placed at 12, goes to (9, 6).
        g.transform.position = new Vector3(3 + 3 * (placed % 10), 3 + 3 * (placed / 10), 0);
        placed++;
        // A child still gets its own spot rather than its parent's.
        if (parent) g.transform.parent = parent;
        return g;
    }

    static T Add<T>(string name, Transform parent = null, string tag = "Untagged") where T : Component, new() =>
        Obj(name, parent, tag).AddComponent<T>();

    static Button Btn(string name, Action click, Transform parent = null)
    {
        var b = Add<Button>(name, parent);
        b.onClick = click;
        return b;
    }

    /// <summary>Five hidden objects, one for each patient.</summary>
    static GameObject[] Five(string name) => Enumerable.Range(0, 5).Select(i =>
    {
        // Hidden while the scene builds quietly, so this prints nothing; showing one later prints
        // a line such as CloseMouth3: shown.
        var g = Obj(name + i);
        g.SetActive(false);
        return g;
    }).ToArray();

    /// <summary>The SoundManager with its eight clips; in a later scene its own Awake destroys it.</summary>
    static void AddSoundManager()
    {
        var g = Obj("SoundManager");
        // The AudioSource is added first, so it already exists when SoundManager's Awake runs.
        g.AddComponent<AudioSource>();
        var sounds = g.AddComponent<SoundManager>();
        // Fills every public AudioClip field with a clip named after the field, so a field such as
        // buttonSound prints plays buttonSound.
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

    /// <summary>The five patient models, tagged Whole to Whole4, with the carousel's texts and buttons.</summary>
    static void Selection()
    {
        AddSoundManager();
        Add<CrossPromotion>("CrossPromotion");
        var carousel = Add<SELECTIONScript>("SELECTIONScript");
        carousel.Model3D = new[] { "Whole", "Whole1", "Whole2", "Whole3", "Whole4" }.Select(tag =>
        {
            // Name and tag are the same, so a tap command can name the model.
            var model = Obj(tag, null, tag);
            model.AddComponent<Animation>();
            // The bounds are 2 units wide around the model's own spot, so a press on the model
            // lies inside them and a press at Empty lies outside every model.
            model.AddComponent<MeshRenderer>().bounds = new Bounds(model.transform.position, new Vector3(2, 2, 2));
            model.AddComponent<CubeScript>();
            return model;
        }).ToArray();
        carousel.Model3DNAME = new[] { "Name", "Age", "Height", "Job" }.Select(n => Add<Text>(n)).ToArray();
        // As in the scene: BTNleft steps back with RIGHTBTN, BTNright steps on with LEFTBTN.
        carousel.BTNleft = Btn("BTNleft", carousel.RIGHTBTN);
        carousel.BTNright = Btn("BTNright", carousel.LEFTBTN);
    }

    static void MainGame()
    {
        AddSoundManager();
        Add<AudioSource>("MusicManager");
        Add<AdsInappManager>("AdsInappManager");
        var game = Add<MAINGAMEScript>("MainGameManager");
        // One mouth object per patient for each of the three states, indexed by patient number, as
        // CloseMouth2 for the third patient.
        game.CloseMouth = Five("CloseMouth");
        game.OpenMouth = Five("OpenMouth");
        game.smileMouth = Five("smileMouth");
        game.paerticals = Enumerable.Range(0, 4).Select(i => Add<ParticleSystem>("paerticals" + i)).ToArray();
        game.butns = Add<Animation>("butns").gameObject;
        // The sound mark starts off; the Sound button switches it on together with the music off.
        var soundMark = Add<Image>("soundBTN");
        soundMark.enabled = false;
        game.soundBTN = soundMark.gameObject;
        game.PAN = Add<Animation>("PAN").gameObject;
        game.Pause = Obj("Pause");
        game.PanelPauseThings = new[] { Obj("PanelPauseThings0", game.Pause.transform),
            Obj("PanelPauseThings1", game.Pause.transform), Obj("PanelPauseThings2", game.Pause.transform) };
        // Resume sits under panel 0, NXTBTN under panel 2, and Home and Replay directly under
        // Pause. Hiding Pause makes all of them inactive in the hierarchy, and a click command
        // only invokes an active button. So they answer only while Pause is shown, and NXTBTN only
        // while panel 2 is shown too.
        Btn("Resume", game.Resume, game.PanelPauseThings[0].transform);
        Btn("NXTBTN", game.NXTBTN, game.PanelPauseThings[2].transform);
        Btn("Home", game.Home, game.Pause.transform);
        Btn("Replay", game.Replay, game.Pause.transform);
        game.PanelPauseThings[2].SetActive(false);
        game.Pause.SetActive(false);
        Btn("SettingsBTN", game.SettingsBTN);
        Btn("Sound", game.Sound);
        Btn("PauseBTN", game.PauseBTN);
        Btn("MORE", game.MORE);

        var demo = Add<Image>("DEMOIMAGE").gameObject;
        demo.AddComponent<Animation>();
        // One demo image and five sprites, shared by every tool.
        var sprites = Enumerable.Range(0, 5).Select(i => new Sprite("DEMO" + i)).ToArray();
        // Each tool gets a DragingScript wired to the shared demo and the game script, a
        // CollidingScript, and a collider so Engine.Physics reports its contacts.
        GameObject Tool(string name, string tag)
        {
            var tool = Obj(name, null, tag);
            var drag = tool.AddComponent<DragingScript>();
            drag.DEMOIMAGE = demo;
            drag.DEMO = sprites;
            drag.GAMEscript = game;
            tool.AddComponent<CollidingScript>();
            tool.AddComponent<CircleCollider2D>();
            return tool;
        }
        // The brush is tagged bush; its child brushHead carries the animation.
        Add<Animation>("brushHead", Tool("brush", "bush").transform);
        Tool("pick", "YELLOWPICK");
        Tool("syringe", "injection");
        Tool("drill", "Drill");
        var pliers = Tool("pliers", "Plas");
        pliers.AddComponent<Image>();
        // The open-jaw image starts off.
        Add<Image>("pliersOpen", pliers.transform).enabled = false;
        Tool("tooth", "tooth");
        // The sprayer carries the mouth tag, and its child spray holds the particles.
        Add<ParticleSystem>("spray", Tool("sprayer", "mouth").transform);

        GameObject Target<T>(string name, string tag) where T : Collider2D, new()
        {
            var target = Obj(name, null, tag);
            target.AddComponent<T>();
            return target;
        }
        foreach (var tag in new[] { "Yellow", "Yellow1", "Yellow2", "Yellow3", "Yellow4" })
        {
            // Each spot's name equals its tag, and each spot has a dirt particle child.
            var spot = Target<CircleCollider2D>(tag, tag);
            spot.AddComponent<Animation>();
            Add<ParticleSystem>(tag + "Dirt", spot.transform);
        }
        Target<CircleCollider2D>("BIGYellow", "BIGYellow").AddComponent<Animation>();
        // Five targets share the injection tag, named injection1 to injection5 so the drag command
        // can reach each one.
        for (int i = 1; i <= 5; i++) Target<CircleCollider2D>("injection" + i, "injection").AddComponent<Animation>();
        // The drill targets share the Drill tag with the drill tool. Their edge colliders touch
        // the same way as the circles, since Engine.Physics checks only positions.
        for (int i = 1; i <= 7; i++) Target<EdgeCollider2D>("Drill" + i, "Drill").AddComponent<Animation>();
        foreach (var tag in new[] { "through", "through1" })
        {
            var socket = Target<CircleCollider2D>(tag, tag);
            // Each socket holds a hidden new-tooth image and an old tooth with an animation.
            Add<Image>(tag + "NewTooth", socket.transform).enabled = false;
            Add<Animation>(tag + "OldTooth", socket.transform);
        }
        // The particles start playing during the quiet build, so nothing prints now.
        Target<CircleCollider2D>("mouth", "mouth").AddComponent<ParticleSystem>().Play();
    }
}
