// Plays Unity's part for the office scene: builds the scene's objects with the scripts on them,
// runs the frames, and turns typed commands into clicks, holds and button presses.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// Reads one command per line until standard input ends and ReadLine gives null; an answer of ""
// prints nothing, so waits, clicks and holds are silent and only show output and errors appear.
var office = new Office();
string line;
while ((line = Console.ReadLine()) != null)
{
    var answer = office.Do(line);
    if (answer != "")
    {
        Console.WriteLine(answer);
    }
}

public class Office
{
    /// <summary>
    /// Seconds per frame, fixed: "wait 1" runs 50 frames, and each frame sees a deltaTime of 0.02.
    /// </summary>
    const float Step = 0.02f;
    /// <summary>
    /// Filled by Add. A second object under the same name replaces the entry, and the earlier
    /// object then gets no more frames or commands.
    /// </summary>
    public readonly Dictionary<string, GameObject> objects = new Dictionary<string, GameObject>();
    /// <summary>
    /// Objects that have had Start. HashSet.Add is true only the first time, so Start goes once to
    /// each object, even if it is hidden and shown again.
    /// </summary>
    readonly HashSet<GameObject> started = new HashSet<GameObject>();
    GameObject held;

    /// <summary>
    /// Builds the scene and hands the scripts their references by setting their fields. Objects
    /// made with active false get no frames until something calls SetActive(true) on them.
    /// </summary>
    public Office()
    {
        // This must be added first, because Place looks up "office" by name and throws
        // KeyNotFoundException without it.
        var officePlace = Add("office", 0, 1, 0).transform;
        var camera = Add("camera", 0, 1, 0);
        var cumera = camera.AddComponent<cumera>();
        cumera.office = officePlace;
        cumera.cum1 = Place("cam1", 0, 5, 30);
        cumera.cum2 = Place("cam2", -20, 5, 10);
        cumera.cum3 = Place("cam3", 20, 5, 10);
        cumera.spotlight = Add("spotlight", -3, 1, 0, false);
        cumera.animator = camera.AddComponent<Animator>();

        var player = Add("player", 0, 1, 0).AddComponent<cumanimlook>();
        player.animator = player.gameObject.AddComponent<Animator>();

        var door = Door("door", 0, 1, 4);
        var generator = Add("generator", 3, 1, 0).AddComponent<generator>();
        generator.slider = generator.gameObject.AddComponent<Slider>();
        generator.timetoloose = 120;
        generator.door = door;

        var dimas = Add("dimas", 0, 1, 30).AddComponent<DIMAS>();
        // Points registers these waypoints as dimas0 to dimas4, apart from the "dimas" object
        // itself; dimas0 sits at its start.
        dimas.ts = Points("dimas", (0, 1, 30), (10, 1, 30), (10, 1, 15), (0, 1, 5), (0, 1, 2));
        dimas.cumera = camera.transform;
        dimas.Door = door;
        dimas.DeepDarkPannel = Add("winpanel", 0, 0, 0, false);
        dimas.WinSound = dimas.DeepDarkPannel.AddComponent<AudioSource>();
        dimas.timeToWinRoundStatic = 300;
        dimas.TimeToDefend = 5;
        dimas.end = dimas.gameObject.AddComponent<AudioSource>();

        var mokich = Add("mokich", -20, 1, 0).AddComponent<Mokich>();
        mokich.ts = Points("mokich", (-20, 1, 0), (-5, 1, 0), (-2, 1, 0));
        mokich.cumera = cumera;
        mokich.ttd = 3;
        mokich.end = mokich.gameObject.AddComponent<AudioSource>();

        var semache = Add("semache", 20, 1, 0).AddComponent<SemaChe>();
        semache.ts = Points("semache", (20, 1, 0), (8, 1, 0), (4, 1, 0), (1, 1, 0));
        semache.MoveTime = 10;
        semache.cumera = player;
        semache.door = Door("semachedoor", 18, 1, 0);
        semache.door.IsOpen = false;
        semache.end = semache.gameObject.AddComponent<AudioSource>();

        var timer = Add("timer", 0, 2, 1).AddComponent<TimeCum>();
        timer.Dimas = dimas;
        timer.Ttext = timer.gameObject.AddComponent<Text>();

        var laptop = Add("laptop", 0, 1, 1).AddComponent<enterCum>();
        laptop.canvas = Add("cameracanvas", 0, 0, 0);
        laptop.canvas2 = Add("officecanvas", 0, 0, 0);
        laptop.Cumera = camera;

        var tablet = Add("tablet", 1, 1, 1).AddComponent<superkrutilka>();
        tablet.animator = tablet.gameObject.AddComponent<Animator>();
        // When the tablet animator's "isUp" bool turns on or off, the abcv behaviour gets
        // OnStateEnter or OnStateExit.
        tablet.animator.states["isUp"] = new List<StateMachineBehaviour> { new abcv() };
        tablet.go2dl = Add("go2dl", 0, 0, 0, false);
        tablet.go2dl2 = Add("go2dl2", 0, 0, 0, false);
        tablet.go2dl3 = Add("go2dl3", 0, 0, 0, false);
        tablet.generator = generator;
        tablet.laptop = laptop;
        tablet.canvas2 = Add("tabletcanvas2", 0, 0, 0, false);
        tablet.canvas3 = Add("tabletcanvas3", 0, 0, 0, false);
        tablet.box2dsbl = tablet.gameObject.AddComponent<BoxCollider>();
        tablet.box2dsbl.enabled = false;

        var radio = Add("radio", -1, 1, 1);
        radio.AddComponent<EbaloOff>();
        radio.AddComponent<AudioSource>().Play();
    }

    GameObject Add(string name, float x, float y, float z, bool active = true)
    {
        var o = new GameObject(name);
        o.transform.position = new Vector3(x, y, z);
        o.SetActive(active);
        objects[name] = o;
        return o;
    }

    Transform Place(string name, float x, float y, float z)
    {
        var place = Add(name, x, y, z).transform;
        place.LookAt(objects["office"].transform);
        return place;
    }

    /// <summary>
    /// Makes one object per point, named the prefix plus its index: "mokich" with three points
    /// gives mokich0, mokich1 and mokich2.
    /// </summary>
    List<Transform> Points(string name, params (float x, float y, float z)[] at) =>
        at.Select((p, i) => Add(name + i, p.x, p.y, p.z).transform).ToList();

    door Door(string name, float x, float y, float z)
    {
        var door = Add(name, x, y, z).AddComponent<door>();
        door.animator = door.gameObject.AddComponent<Animator>();
        door.gameObject.AddComponent<AudioSource>();
        return door;
    }

    /// <summary>
    /// Runs one frame in this order: Start for newly active objects, FixedUpdate for the active
    /// ones, OnMouseDrag for the held one, then Update. The active list is taken once at the top.
    /// An object shown during this frame gets its first messages next frame, and one hidden during
    /// it still gets the rest of this frame.
    /// </summary>
    void Frame()
    {
        Time.deltaTime = Step;
        var active = objects.Values.Where(o => o.activeSelf).ToList();
        foreach (var o in active.Where(started.Add))
        {
            o.SendMessage("Start");
        }
        active.ForEach(o => o.SendMessage("FixedUpdate"));
        held?.SendMessage("OnMouseDrag");
        active.ForEach(o => o.SendMessage("Update"));
    }

    // One typed command; answers what the player sees, or "" when nothing is to be said.
    public string Do(string line)
    {
        // Empty entries are dropped, so extra spaces are harmless. A blank line gives no words and
        // the empty answer.
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 1 && words[0] == "release")
        {
            held?.SendMessage("OnMouseUp");
            held = null;
            return "";
        }
        if (words.Length != 2)
        {
            return words.Length == 0 ? "" : "unknown command: " + line;
        }
        if (words[0] == "wait")
        {
            if (!float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var seconds))
            {
                return "unknown command: " + line;
            }
            // The frame count is seconds / Step rounded half to even. "wait 10.1" runs 505 frames.
            // "wait 0.01" gives 0.5, which rounds to 0, so no frame runs; a negative time runs
            // none either.
            for (var i = 0; i < Math.Round(seconds / Step); i++)
            {
                Frame();
            }
            return "";
        }
        // click, hold and show take the object's name second. Any other command is "object
        // method", so "camera Cum1" sends Cum1 to the camera's scripts.
        var name = words[0] is "click" or "hold" or "show" ? words[1] : words[0];
        if (!objects.TryGetValue(name, out var o))
        {
            return "unknown name: " + name;
        }
        switch (words[0])
        {
            case "click":
                // Down and up come with no frame between them, so a click never gets OnMouseDrag.
                o.SendMessage("OnMouseDown");
                o.SendMessage("OnMouseUp");
                return "";
            case "hold":
                o.SendMessage("OnMouseDown");
                held = o;
                return "";
            case "show":
                return Show(o);
            default:
                // Calls a method of that name, public or not, with no arguments on each script of
                // the object. The command is unknown only when none of the scripts has it.
                return o.SendMessage(words[1]) ? "" : "unknown command: " + line;
        }
    }

    /// <summary>
    /// Gives one header line with activity, position and rotation. Then comes one indented line per
    /// component other than the Transform: the state of the engine types, or every public field of
    /// a script through Describe.
    /// </summary>
    static string Show(GameObject o)
    {
        var lines = new List<string> { $"{o.name}: {(o.activeSelf ? "active" : "hidden")} at {o.transform.position} turned {o.transform.rotation}" };
        foreach (var c in o.GetComponents<Component>().Where(c => c is not Transform))
        {
            lines.Add("  " + c switch
            {
                AudioSource a => $"AudioSource playing={a.isPlaying} enabled={a.enabled}",
                Animator a => "Animator " + string.Join(" ", a.parameters.Select(p => $"{p}={a.GetBool(p)}")),
                Text t => "Text " + t.text,
                Slider s => "Slider " + s.value,
                BoxCollider b => $"BoxCollider enabled={b.enabled}",
                _ => c.GetType().Name + " " + string.Join(" ", c.GetType().GetFields().Select(f => $"{f.Name}={Describe(f.GetValue(c))}")),
            });
        }
        return string.Join("\n", lines);
    }

    /// <summary>
    /// Objects and components print as their object's name, and collections print recursively; a
    /// waypoint list gives "[dimas0, dimas1, ...]". Strings are kept out of the collection case, or
    /// they would print as characters.
    /// </summary>
    static string Describe(object value) => value switch
    {
        null => "none",
        Component c => c.gameObject.name,
        GameObject g => g.name,
        IEnumerable e and not string => "[" + string.Join(", ", e.Cast<object>().Select(Describe)) + "]",
        _ => Convert.ToString(value, CultureInfo.InvariantCulture),
    };
}
