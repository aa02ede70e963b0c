using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the game as the example does: fresh static state, a PlayerPrefs file of the test's own,
// the player's commands given to the host, and what the game prints kept.
static class Play
{
    static StringWriter output;
    static Dictionary<FieldInfo, object> initial;

    public static void Start(string prefs = null)
    {
        if (initial == null)
        {
            initial = new Dictionary<FieldInfo, object>();
            foreach (Type type in typeof(Engine).Assembly.GetTypes().Concat(typeof(Host).Assembly.GetTypes()))
            {
                if (type.Name.StartsWith("<") || type.IsGenericTypeDefinition) continue;
                RuntimeHelpers.RunClassConstructor(type.TypeHandle);
                foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!field.IsLiteral && !field.IsInitOnly) initial[field] = field.GetValue(null);
                }
            }
        }
        // Every static takes its first value again; a collection starts anew and empty.
        foreach (KeyValuePair<FieldInfo, object> first in initial)
        {
            first.Key.SetValue(null, first.Value is ICollection ? Activator.CreateInstance(first.Value.GetType()) : first.Value);
        }
        PlayerPrefs.path = prefs ?? Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".prefs");
        Console.SetOut(output = new StringWriter());
        Host.Start();
    }

    // Runs the commands and gives back what the game printed since the last run.
    public static string Run(params string[] lines)
    {
        foreach (string line in lines) Host.Run(line);
        string printed = output.ToString();
        output.GetStringBuilder().Clear();
        return printed;
    }

    // From the menu into level n, awake.
    public static void Level(int n) => Run("wait 1", "tap Level_0" + n, "wait 0.02");

    public static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();

    public static bool Shown(string name) => Get<GUIElement>(name).enabled;

    public static CarControl Car => Get<CarControl>("Car");
}
