// The host: it plays an Android phone and the engine's scene loading. It starts the game on the
// menu and takes the player's touches, tilt and the physics events as commands, one a line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;

public static class Host
{
    /// <summary>
    /// Maps an object name to the finger id that "hold" gave it, until "release" or "cancel"
    /// removes it. A second "hold" on the same name replaces the stored id.
    /// </summary>
    static Dictionary<string, int> held = new Dictionary<string, int>();
    /// <summary>
    /// The last finger id handed out. Each gesture takes the next one, so the first is 1, and ids
    /// are not reused.
    /// </summary>
    static int fingers;

    // The optional argument is the file that keeps the saved values.
    public static void Main(string[] args)
    {
        // PlayerPrefs reads its file lazily on first use, so setting the path before Start makes
        // every saved value come from this file.
        if (args.Length > 0) PlayerPrefs.path = args[0];
        Start();
        string line;
        while (!Engine.hasQuit && (line = Console.ReadLine()) != null) Run(line);
        // When the input runs out first, this still sends OnApplicationQuit and writes the saved
        // values.
        if (!Engine.hasQuit) Engine.Quit();
    }

    public static void Start()
    {
        // Set before the scene loads, so the scripts waking in the first frame already read
        // Android and a local connection.
        Application.platform = RuntimePlatform.Android;
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        Scenes.Register();
        // The menu's objects are built now but only wake on the first command that steps a frame.
        Engine.Load(0);
    }

    public static void Run(string line)
    {
        // Empty entries are dropped, so repeated spaces do no harm and a blank line does nothing.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        try
        {
            // A missing argument throws IndexOutOfRangeException and a bad number throws
            // FormatException. Both are caught below, printed with the whole line, and the read
            // loop in Main goes on to the next command.
            Command(words);
        }
        catch (Exception error)
        {
            Console.WriteLine("Cannot do \"" + line + "\": " + error.Message);
        }
    }

    static void Command(string[] words)
    {
        switch (words[0])
        {
            case "wait":
                // Frames last 0.02 seconds, so "wait 1" steps 50 frames and "wait 0.01" rounds to
                // none.
                Engine.Wait(Number(words[1]));
                return;
            case "tilt":
                // Only x carries the tilt; y stays 0 and z stays -1.
                Input.acceleration = new Vector3(Number(words[1]), 0, -1);
                return;
            case "ground":
                // "ground rough 0.3" sets all four skid values to 0.3 and marks the ground as
                // terrain. Any other word sets them to 0 and marks it as not terrain, and words[2]
                // is read only for "rough".
                float slip = words[1] == "rough" ? Number(words[2]) : 0;
                CarVisuals.isNotTerrainSurface = words[1] != "rough";
                CarVisuals.skidValueRL = CarVisuals.skidValueRR = CarVisuals.skidValueFL = CarVisuals.skidValueFR = slip;
                return;
            case "show":
                if (words.Length == 1) ShowGui();
                else Show(Named(words[1]));
                return;
            case "roll":
                GameObject car = Named("Car");
                // Sets pitch and roll from the two numbers and keeps the car's yaw, so "roll 0 90"
                // lays it on its side.
                if (car != null) car.transform.rotation = Quaternion.Euler(Number(words[1]), car.transform.rotation.eulerAngles.y, Number(words[2]));
                return;
            case "tap":
            case "hold":
            case "release":
            case "cancel":
            case "drag":
                GameObject touched = Named(words[1]);
                if (touched != null) Finger(words, touched);
                return;
            case "enter":
            case "hit":
                GameObject struck = Named(words[1]);
                if (struck != null) Report(words[0], struck);
                return;
        }
        Console.WriteLine("Unknown command: " + words[0]);
    }

    static void Finger(string[] words, GameObject target)
    {
        // The point is taken once, from where the target stands when the command starts.
        Vector2 point = ScreenPoint(target);
        switch (words[0])
        {
            case "tap":
                // A tap costs two frames, Began then Ended, at the same point under a new id.
                Touch(++fingers, TouchPhase.Began, point, 0);
                Touch(fingers, TouchPhase.Ended, point, 0);
                break;
            case "hold":
                // Only the Began frame runs now; the id waits in held for the matching release or
                // cancel.
                held[words[1]] = ++fingers;
                Touch(fingers, TouchPhase.Began, point, 0);
                break;
            case "release":
            case "cancel":
                // The end uses the target's current point, with Ended for "release" and Canceled
                // for "cancel".
                if (held.Remove(words[1], out int finger)) Touch(finger, words[0] == "release" ? TouchPhase.Ended : TouchPhase.Canceled, point, 0);
                else Console.WriteLine(words[1] + " is not held");
                break;
            case "drag":
                float distance = Number(words[2]);
                // One move per 20 pixels, and at least one. For "drag X 50": ceil(2.5) = 3 moves
                // of 16.67 pixels, passing x+16.67, x+33.33 and x+50, so five frames in all. "drag
                // X 0" still makes one move of 0.
                int moves = Math.Max(1, (int)Math.Ceiling(Math.Abs(distance) / 20));
                Touch(++fingers, TouchPhase.Began, point, 0);
                for (int i = 1; i <= moves; i++) Touch(fingers, TouchPhase.Moved, new Vector2(point.x + distance * i / moves, point.y), distance / moves);
                Touch(fingers, TouchPhase.Ended, new Vector2(point.x + distance, point.y), 0);
                break;
        }
    }

    // The car enters the trigger, or the object is struck at its front and parts again; a frame each.
    static void Report(string kind, GameObject target)
    {
        if (kind == "enter")
        {
            Engine.Send(target, "OnTriggerEnter", Named("Car").GetComponent<Collider>());
            Engine.Step();
            return;
        }
        // The contact is one unit in front of the target and the velocity points 5 units back
        // along its forward axis, as if something ran into its front.
        Collision collision = new Collision { point = target.transform.position + target.transform.forward, relativeVelocity = target.transform.forward * -5 };
        Engine.Send(target, "OnCollisionEnter", collision);
        // Enter and Exit each get their own frame, so scripts see the impact in one frame and its
        // end in the next.
        Engine.Step();
        Engine.Send(target, "OnCollisionExit", collision);
        Engine.Step();
    }

    // One frame with this finger in this phase.
    static void Touch(int finger, TouchPhase phase, Vector2 point, float moved)
    {
        // The movement goes in the delta's x; y stays 0.
        Input.SetTouch(finger, phase, point, new Vector2(moved, 0));
        Engine.Step();
    }

    // A GUI element's point is its position in viewport units; a scene object's, where the camera shows it.
    static Vector2 ScreenPoint(GameObject target)
    {
        Vector3 position = target.transform.position;
        // For example, a GUI element at x 0.9 on a screen 800 pixels wide lands at pixel 720.
        if (target.GetComponent<GUIElement>() == null) position = Camera.main.WorldToScreenPoint(position);
        else position = new Vector3(position.x * Screen.width, position.y * Screen.height, 0);
        return new Vector2(position.x, position.y);
    }

    static GameObject Named(string name)
    {
        GameObject found = GameObject.Find(name);
        if (found == null) Console.WriteLine("No " + name + " in " + Application.loadedLevelName);
        return found;
    }

    /// <summary>
    /// Invariant culture parses "0.5" the same whatever the machine's locale.
    /// </summary>
    static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

    // The enabled GUI elements, a GUI text with its text.
    static void ShowGui()
    {
        Console.WriteLine("[" + Application.loadedLevelName + "]");
        foreach (GameObject shown in Engine.Objects())
        {
            GUIElement element = shown.GetComponent<GUIElement>();
            // Disabled elements are skipped. A GUIText prints "name: text"; any other element
            // prints only its name.
            if (element != null && element.enabled) Console.WriteLine(element is GUIText text ? shown.name + ": " + text.text : shown.name);
        }
    }

    // The object's components with their public values.
    static void Show(GameObject shown)
    {
        if (shown == null) return;
        Console.WriteLine(shown.name + " (" + shown.tag + ")");
        foreach (Component component in shown.GetComponents<Component>())
        {
            List<string> values = new List<string>();
            // Walks from the script's own type up to, but not into, Component, Behaviour or
            // MonoBehaviour, so only the script's members and those of its own bases are listed.
            // DeclaredOnly keeps each member from appearing once per level.
            for (Type type = component.GetType(); type != typeof(Component) && type != typeof(Behaviour) && type != typeof(MonoBehaviour); type = type.BaseType)
            {
                BindingFlags declared = BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly;
                foreach (FieldInfo field in type.GetFields(declared))
                {
                    // Constants are skipped.
                    if (!field.IsLiteral) values.Add(field.Name + "=" + Text(field.GetValue(component)));
                }
                foreach (PropertyInfo property in type.GetProperties(declared))
                {
                    // Indexers are skipped because they need an argument.
                    if (property.GetIndexParameters().Length == 0) values.Add(property.Name + "=" + Text(property.GetValue(component)));
                }
            }
            // Behaviour's own properties are cut off by the loop above, so enabled is added here.
            if (component is Behaviour behaviour) values.Add("enabled=" + behaviour.enabled);
            Console.WriteLine("  " + component.GetType().Name + ": " + string.Join(", ", values));
        }
    }

    static string Text(object value)
    {
        // Floats keep at most two decimals: 2f gives "2" and 0.333f gives "0.33".
        if (value is float number) return number.ToString("0.##", CultureInfo.InvariantCulture);
        if (value is Array items)
        {
            List<string> texts = new List<string>();
            // Arrays print item by item, nested ones too, as "[1 2.5]".
            foreach (object item in items) texts.Add(Text(item));
            return "[" + string.Join(" ", texts) + "]";
        }
        return value == null ? "null" : Convert.ToString(value, CultureInfo.InvariantCulture);
    }
}
