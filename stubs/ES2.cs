// Small working replacement for the Easy Save 2 library (ES2): a component's own public fields
// saved as JSON in a file under Application.persistentDataPath, and loaded back into a component.
// Resources.Load reads the same format.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using UnityEngine;

public static class ES2
{
    static string FullPath(string path) => Path.Combine(Application.persistentDataPath, path);
    static FieldInfo[] Fields(Component c) => c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);

    public static bool Exists(string path) => File.Exists(FullPath(path));

    public static void Save(Component param, string path)
    {
        Directory.CreateDirectory(Application.persistentDataPath);
        File.WriteAllText(FullPath(path), JsonSerializer.Serialize(Fields(param).ToDictionary(f => f.Name, f => f.GetValue(param))));
    }

    // The self-assigning load: the saved values go into the given component.
    public static T Load<T>(string path, T c) where T : Component
    {
        Read(FullPath(path), c);
        return c;
    }

    internal static void Read(string file, Component c)
    {
        var values = JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(file));
        foreach (var field in Fields(c))
            if (values.TryGetValue(field.Name, out var value))
                field.SetValue(c, value.Deserialize(field.FieldType));
    }
}
