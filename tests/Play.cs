using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>
/// Drives the host as the program does: typed commands in, printed lines out. Each play has a
/// PlayerPrefs file of its own, empty or holding the given save.
/// </summary>
public class Play
{
    readonly StringWriter output = new StringWriter();
    public readonly Host host;
    public readonly string prefs = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".prefs");

    public Play(string save = null)
    {
        if (save != null)
        {
            File.WriteAllText(prefs, save);
        }
        Environment.SetEnvironmentVariable("PLAYERPREFS", prefs);
        host = new Host(output);
    }

    public List<string> Do(params string[] commands)
    {
        output.GetStringBuilder().Clear();
        foreach (string command in commands)
        {
            host.Execute(command);
        }
        return output.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries).ToList();
    }

    /// <summary>
    /// The fields that `show` prints, by name.
    /// </summary>
    public Dictionary<string, string> Show(string type)
    {
        return Do("show " + type).Skip(1).Select(line => line.Split(" = ", 2)).ToDictionary(pair => pair[0], pair => pair[1]);
    }

    /// <summary>
    /// The values of the named fields, in order.
    /// </summary>
    public string[] Show(string type, params string[] fields)
    {
        Dictionary<string, string> all = Show(type);
        return fields.Select(field => all[field]).ToArray();
    }

    /// <summary>
    /// An object of the scene by name, for what `show` does not print, such as a position.
    /// </summary>
    public GameObject Object(string name)
    {
        return Engine.objects.Find(o => o.name == name);
    }

    /// <summary>
    /// The text of a Text field, without its colour.
    /// </summary>
    public string Text(string type, string field)
    {
        return Show(type)[field].Split('"')[1];
    }
}
