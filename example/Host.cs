/*
 * Typed lines drive the game's scripts through the static Engine. The constructor builds the title
 * scene, and each Execute line sets input, runs frames, calls a method, fires a trigger or prints
 * a script's state. Build empties Engine and creates the scene's scripts, then Wire and Link fill
 * their public reference fields so the scripts point at one another. It then runs one frame. After
 * every command and every frame, AfterFrame reads Engine.quit and Engine.sceneToLoad, so a
 * LoadScene rebuilds the scene and a Quit sets done, which ends the input loop.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part, as Unity does it: builds scene 0 (the title) or scene 1 (the game) with the
/// links the scene files held, runs frames of 0.02 s, and turns typed commands into input, trigger
/// contacts and clicks.
/// </summary>
public class Host
{
    /// <summary>
    /// Each frame advances game time by this many seconds, and wait counts its frames in these
    /// steps.
    /// </summary>
    const float frame = 0.02f;
    /// <summary>
    /// Fields with these names get the sawarictrl object, whichever script holds them.
    /// </summary>
    static readonly string[] sawariFields = { "sawari", "bannersawari", "swari", "sawarigym", "wari" };
    /// <summary>
    /// Fields with these names share one object per scene across all scripts; of these, only
    /// mapduongpho starts active.
    /// </summary>
    static readonly string[] sharedFields = { "mapduongpho", "bannermodua", "boynganhang", "bannerdatrahetno", "coin", "bannercoin" };
    /// <summary>
    /// These scripts start inactive, and an entry's position here is the slot of vieclamctrl's
    /// vclam and palstart arrays that links to it.
    /// </summary>
    static readonly string[] jobs = { "minigamesieuthi", "minigametenis", "minigamevanphong", "minimassagegame", "minigapquanao", "minigameyta" };
    /// <summary>
    /// Each of these scripts gets a Rigidbody2D and an Animator on its object.
    /// </summary>
    static readonly string[] walkers = { "NewBehaviourScript", "girlvanphong", "normalpayler", "normalpayler1", "normalpayler2", "normalpayler3", "normalpayler4", "normalpayler5" };
    /// <summary>
    /// These are kept out of the scene as templates, so they never run and commands don't find
    /// them; copies made with Instantiate join the scene and keep the tag set here.
    /// </summary>
    static readonly string[] prefabs = { "bongctrl", "clickvong", "clickvong1" };
    /// <summary>
    /// Each entry is a command word and the line's word count, command included, so "click name
    /// method" matches click/3 and a line with a wrong count is refused as unknown.
    /// </summary>
    static readonly string[] commands = { "click/3", "open/2", "close/2", "enter/3", "exit/3", "show/2", "slide/4", "axis/2", "key/2", "wait/2", "count/2", "volume/1" };

    /// <summary>
    /// Set when a quit is reported; after that Execute ignores every line and wait stops early.
    /// </summary>
    public bool done;
    TextWriter output;
    /// <summary>
    /// Holds each script of the current scene, keyed by class name; the addmaychay entries all sit
    /// on the player's object.
    /// </summary>
    Dictionary<string, Component> scripts;
    Dictionary<string, GameObject> shared;
    /// <summary>
    /// Only BuildGame sets this, and Link hands it to every Camera field.
    /// </summary>
    Camera camera;

    public Host(TextWriter output)
    {
        // Invariant culture makes typed numbers and printed values use a dot whatever the
        // machine's locale, so "axis 0.5" reads as one half everywhere.
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        this.output = output;
        // Engine keeps these in static fields, so without this reset a new Host would start with
        // the previous axis or quit flag.
        Engine.axis = 0;
        Engine.quit = false;
        Build(0);
    }

    /// <summary>
    /// Builds a scene afresh and runs its first frame; static fields keep their values.
    /// </summary>
    void Build(int scene)
    {
        // Clear also resets sceneToLoad, so the load that led here does not fire again in
        // AfterFrame.
        Engine.Clear();
        scripts = new Dictionary<string, Component>();
        shared = new Dictionary<string, GameObject>();
        if (scene == 0)
        {
            scripts["introctrl"] = new GameObject("introctrl").AddComponent<introctrl>();
        }
        else
        {
            BuildGame();
        }
        // Ordinal order makes wiring repeatable and puts every job script, all named mini...,
        // before vieclamctrl. Its palstart slots read each job's panelbatdau field; if that field
        // were still unwired, it would be null and Link would fall back to a new, unrelated
        // object.
        foreach (string name in scripts.Keys.OrderBy(n => n, StringComparer.Ordinal))
        {
            Wire(scripts[name]);
        }
        output.WriteLine("scene " + scene);
        // This first frame runs Start on the active scripts; if it asks for another scene, the
        // AfterFrame inside Frame builds that one at once.
        Frame(KeyCode.None);
    }

    void BuildGame()
    {
        // At z = -10, WorldToScreenPoint gives a depth of 10 for objects at z = 0.
        camera = new GameObject("MainCamera").AddComponent<Camera>();
        camera.gameObject.tag = "MainCamera";
        camera.transform.position = new Vector3(0, 0, -10);
        new GameObject("Canvas").tag = "Canvas";
        foreach (Type type in typeof(gamedata).Assembly.GetTypes())
        {
            // Creates one object per script class of the game's assembly; introctrl belongs to
            // scene 0 only, and the addmaychay classes go on the player object below.
            if (type.IsSubclassOf(typeof(MonoBehaviour)) && type != typeof(introctrl) && !type.Name.StartsWith("addmaychay"))
            {
                scripts[type.Name] = new GameObject(type.Name).AddComponent(type);
            }
        }
        // normalpayler2's object serves as the player: it carries the addmaychay scripts and is
        // the parent of iteamfollow and menbutton.
        GameObject player = scripts["normalpayler2"].gameObject;
        foreach (string walker in walkers)
        {
            // Link later gives the addmaychay scripts' rg and anm fields the body and animator
            // added here to the player.
            scripts[walker].gameObject.AddComponent<Rigidbody2D>();
            scripts[walker].gameObject.AddComponent<Animator>();
        }
        scripts["addmaychay"] = player.AddComponent<addmaychay>();
        scripts["addmaychay1"] = player.AddComponent<addmaychay1>();
        scripts["addmaychay2"] = player.AddComponent<addmaychay2>();
        // With true, SetParent only records the parent and leaves the position as it was.
        scripts["iteamfollow"].transform.SetParent(player.transform, true);
        scripts["menbutton"].transform.SetParent(player.transform, true);
        foreach (string name in jobs.Append("sawarictrl").Append("bannerdienthoaictrl"))
        {
            // An inactive script gets no Start or Update until something calls SetActive(true) on
            // its object, such as the open command.
            scripts[name].gameObject.SetActive(false);
        }
        foreach (string name in prefabs)
        {
            scripts[name].gameObject.tag = name == "bongctrl" ? "bong" : "Enemy";
            // The template stays in scripts, so Link can still hand it to fields named bong and
            // vong.
            Engine.objects.Remove(scripts[name].gameObject);
        }
    }

    /// <summary>
    /// Fills every public field of an engine or project type: with the link the scene held, or else
    /// with a new inactive object of the field's type named class.field (arrays: 11 of them).
    /// </summary>
    void Wire(Component script)
    {
        // Only fields declared by the script's own class are filled; inherited fields, and fields
        // of other types such as numbers and strings, keep their values.
        foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
        {
            Type type = field.FieldType.IsArray ? field.FieldType.GetElementType() : field.FieldType;
            if (type != typeof(GameObject) && type != typeof(Sprite) && !type.IsSubclassOf(typeof(Component)))
            {
                continue;
            }
            string name = script.GetType().Name + "." + field.Name;
            if (!field.FieldType.IsArray)
            {
                // Link comes first; when it returns null, Make supplies a new object, so the field
                // always ends up set.
                field.SetValue(script, Link(script, field.Name, type, 0) ?? Make(type, name));
                continue;
            }
            // The 11 slots match sawarictrl's canh array for indexcanh 1 to 11; each slot asks
            // Link with its own index.
            Array array = Array.CreateInstance(type, 11);
            for (int i = 0; i < array.Length; i++)
            {
                array.SetValue(Link(script, field.Name, type, i) ?? Make(type, name + "[" + i + "]"), i);
            }
            field.SetValue(script, array);
        }
    }

    /// <summary>
    /// Tries its rules in a fixed order and returns the first match, with null meaning no link. A
    /// field typed as a script class of the scene gets that script, whatever the field's name;
    /// after the camera and the addmaychay body and animator, the remaining rules apply to
    /// GameObject fields only.
    /// </summary>
    object Link(Component script, string field, Type type, int index)
    {
        string owner = script.GetType().Name;
        Component found;
        if (scripts.TryGetValue(type.Name, out found))
        {
            return found;
        }
        if (type == typeof(Camera))
        {
            return camera;
        }
        if (owner.StartsWith("addmaychay") && field == "rg")
        {
            return script.GetComponent<Rigidbody2D>();
        }
        if (owner.StartsWith("addmaychay") && field == "anm")
        {
            return script.GetComponent<Animator>();
        }
        // Other component and Sprite fields get no link, so Wire makes a new one.
        if (type != typeof(GameObject))
        {
            return null;
        }
        if (sawariFields.Contains(field))
        {
            return scripts["sawarictrl"].gameObject;
        }
        // A field named minigame points to the script's own object.
        if (field == "minigame")
        {
            return script.gameObject;
        }
        if (owner == "champkayer" && field == "m")
        {
            return scripts["minigamesieuthi"].gameObject;
        }
        // A GameObject field named like a script class gets that script's object.
        if (scripts.TryGetValue(field, out found))
        {
            return found.gameObject;
        }
        // Slots 0 to 5 follow the jobs order: vclam[2] is the minigamevanphong object and
        // palstart[2] its panelbatdau value. Slots 6 to 10 match no later rule and get new
        // objects.
        if (owner == "vieclamctrl" && index < jobs.Length && (field == "vclam" || field == "palstart"))
        {
            Component job = scripts[jobs[index]];
            return field == "vclam" ? job.gameObject : job.GetType().GetField("panelbatdau").GetValue(job);
        }
        if (sharedFields.Contains(field))
        {
            // Made for the first field that asks, so every later field of that name, in any
            // script, gets the same object.
            if (!shared.ContainsKey(field))
            {
                shared[field] = new GameObject(field);
                shared[field].SetActive(field == "mapduongpho");
            }
            return shared[field];
        }
        switch (field)
        {
            case "bannermodau": return scripts["modauctrl"].gameObject;
            case "bannerdienthoai": return scripts["bannerdienthoaictrl"].gameObject;
            case "anmpl": return scripts["normalpayler"].gameObject;
            case "bong": return scripts["bongctrl"].gameObject;
            // vong[0] and vong[1] are the clickvong and clickvong1 templates and later slots get
            // new objects; a plain vong field gets clickvong.
            case "vong": return index < 2 ? scripts[prefabs[index + 1]].gameObject : null;
        }
        return null;
    }

    static object Make(Type type, string name)
    {
        // A Sprite gets no GameObject, only the name that Describe prints.
        if (type == typeof(Sprite))
        {
            Sprite sprite = new Sprite();
            sprite.name = name;
            return sprite;
        }
        GameObject go = new GameObject(name);
        // Inactive, so a script made here gets no Start or Update calls.
        go.SetActive(false);
        if (type == typeof(GameObject))
        {
            return go;
        }
        // A Transform comes from the new object itself rather than being added as a second one.
        return type == typeof(Transform) ? go.transform : go.AddComponent(type);
    }

    /// <summary>
    /// Runs one typed command, then takes destroyed objects out and hands on a scene load or quit.
    /// </summary>
    public void Execute(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // Blank lines, and every line after a quit, do nothing and print nothing.
        if (words.Length == 0 || done)
        {
            return;
        }
        // Run reports a refused command as text; an exception thrown by a game method is not
        // caught here.
        string error = Run(words);
        if (error != null)
        {
            output.WriteLine("error: " + error);
        }
        // A click or trigger runs outside a frame, so objects it destroyed are taken out here, and
        // a LoadScene or Quit it asked for takes effect now.
        Engine.Sweep();
        AfterFrame();
    }

    string Run(string[] words)
    {
        float number;
        KeyCode key;
        // For example, "slide name field 0.5" becomes slide/4.
        string form = words[0] + "/" + words.Length;
        if (!commands.Contains(form))
        {
            return "unknown command " + string.Join(" ", words);
        }
        switch (form)
        {
            case "axis/2":
                if (!float.TryParse(words[1], out number)) return "not a number: " + words[1];
                Engine.axis = number;
                return null;
            case "key/2":
                // None is refused because it means no key; a key counts as pressed for this one
                // frame only.
                if (!Enum.TryParse(words[1], out key) || key == KeyCode.None) return "unknown key " + words[1];
                Frame(key);
                return null;
            case "wait/2":
                if (!float.TryParse(words[1], out number)) return "not a number: " + words[1];
                // Runs enough whole frames to cover the time: wait 0.03 gives ceil(1.5) = 2
                // frames. The small subtraction keeps a quotient that rounding leaves just above a
                // whole number, such as 5.0000005, at 5 frames; a time of zero or less runs none.
                for (int i = (int)Math.Ceiling(number / frame - 1e-4); i > 0 && !done; i--)
                {
                    Frame(KeyCode.None);
                }
                return null;
            case "volume/1":
                output.WriteLine(AudioListener.volume);
                return null;
            case "count/2":
                // The count includes scripts on inactive objects but not on the templates.
                if (!typeof(gamedata).Assembly.GetTypes().Any(t => t.Name == words[1])) return "unknown type " + words[1];
                output.WriteLine(Live().Count(c => c.GetType().Name == words[1]));
                return null;
        }
        // Takes the first script of that class in scene order, active or not; with several
        // instances, only this one is reached.
        MonoBehaviour script = Live().FirstOrDefault(c => c.GetType().Name == words[1]);
        if (script == null)
        {
            return "no " + words[1] + " in the scene";
        }
        switch (form)
        {
            case "click/3":
                // Finds only a public instance method with no parameters.
                MethodInfo method = script.GetType().GetMethod(words[2], BindingFlags.Public | BindingFlags.Instance, Type.EmptyTypes);
                if (method == null) return "no method " + words[1] + "." + words[2];
                // An exception from the method surfaces as itself, not wrapped in a
                // TargetInvocationException.
                method.Invoke(script, BindingFlags.DoNotWrapExceptions, null, null, null);
                return null;
            case "open/2":
            case "close/2":
                script.gameObject.SetActive(words[0] == "open");
                return null;
            case "enter/3":
            case "exit/3":
                // The other party is a new object tagged with the given word, so CompareTag in the
                // handler sees it; it is taken out of the scene so no frame runs it and tag
                // searches miss it.
                GameObject other = new GameObject(words[2]);
                other.tag = words[2];
                Engine.objects.Remove(other);
                object[] collider = { other.AddComponent<Collider2D>() };
                foreach (MonoBehaviour part in script.gameObject.GetComponents<MonoBehaviour>())
                {
                    // GetMethod without flags finds public methods only; every script on the
                    // object that has one gets the call.
                    MethodInfo trigger = part.GetType().GetMethod(words[0] == "enter" ? "OnTriggerEnter2D" : "OnTriggerExit2D");
                    trigger?.Invoke(part, BindingFlags.DoNotWrapExceptions, null, collider, null);
                }
                return null;
            case "slide/4":
                // The named field must be public and hold a Slider.
                Slider slider = script.GetType().GetField(words[2])?.GetValue(script) as Slider;
                if (slider == null) return "no slider " + words[1] + "." + words[2];
                if (!float.TryParse(words[3], out number)) return "not a number: " + words[3];
                slider.value = number;
                return null;
        }
        // Only show/2 gets this far.
        Show(script);
        return null;
    }

    static IEnumerable<MonoBehaviour> Live()
    {
        // Copies the object list, so the enumeration holds the objects that were live when it
        // began.
        return Engine.objects.ToList().SelectMany(o => o.GetComponents<MonoBehaviour>());
    }

    void Frame(KeyCode key)
    {
        Engine.RunFrame(frame, key);
        // A quit or scene load asked for during the frame is handled right after it.
        AfterFrame();
    }

    void AfterFrame()
    {
        // A quit wins over a scene load asked for in the same step, and is reported only once.
        if (Engine.quit && !done)
        {
            output.WriteLine("quit");
            done = true;
        }
        else if (Engine.sceneToLoad >= 0)
        {
            Build(Engine.sceneToLoad);
        }
    }

    void Show(MonoBehaviour script)
    {
        GameObject go = script.gameObject;
        // Prints, for example, "sawarictrl on at (0, 0, 0) scale (1, 1, 1)".
        output.WriteLine(script.GetType().Name + (go.activeSelf ? " on" : " off") + " at " + go.transform.position + " scale " + go.transform.localScale);
        // Unlike Wire, this lists private and static fields too, reading static ones without an
        // instance.
        foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly))
        {
            object value = field.GetValue(field.IsStatic ? null : script);
            if (value is Array array)
            {
                for (int i = 0; i < array.Length; i++)
                {
                    output.WriteLine(field.Name + "[" + i + "] = " + Describe(array.GetValue(i)));
                }
            }
            else
            {
                output.WriteLine(field.Name + " = " + Describe(value));
            }
        }
    }

    static string Describe(object value)
    {
        switch (value)
        {
            case null: return "null";
            // Checks destroyed first, since a destroyed object keeps its last active flag.
            case GameObject go: return go.destroyed ? "destroyed" : go.activeSelf ? "on" : "off";
            case Text text: return "\"" + text.text + "\" " + text.color;
            case Slider slider: return slider.value.ToString();
            case Button button: return button.interactable ? "interactable" : "not interactable";
            case Image image: return image.sprite == null ? "no sprite" : image.sprite.name;
            case Sprite sprite: return sprite.name;
            case AudioSource audio: return "played " + audio.plays;
            case Rigidbody2D body: return "velocity " + body.velocity + " " + body.bodyType;
            case Animator animator:
                // SetTrigger stores an int count, while SetFloat and SetBool store a float or a
                // bool, so an int marks a trigger: one set twice prints as "X triggered 2".
                return animator.parameters.Count == 0 ? "no parameters" : string.Join(", ", animator.parameters.Select(p =>
                    p.Key + (p.Value is int ? " triggered " : " ") + Convert.ToString(p.Value, CultureInfo.InvariantCulture)));
            // Any other component, Transform included, prints its object's name and position; this
            // case must stay after the specific ones.
            case Component component: return component.gameObject.name + " at " + component.transform.position;
        }
        return Convert.ToString(value, CultureInfo.InvariantCulture);
    }
}
