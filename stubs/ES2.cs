// Replacement for the Easy Save 2 asset (not the asset itself): each key is a JSON file under
// Application.persistentDataPath, public fields included.
using System.IO;
using System.Text.Json;
using UnityEngine;

public static class ES2
{
    static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

    static string PathOf(string key) => Path.Combine(Application.persistentDataPath, key + ".json");

    public static bool Exists(string key) => File.Exists(PathOf(key));

    public static T Load<T>(string key) => JsonSerializer.Deserialize<T>(File.ReadAllText(PathOf(key)), options);

    public static void Save<T>(T value, string key) => File.WriteAllText(PathOf(key), JsonSerializer.Serialize(value, options));

    public static void Delete(string key) => File.Delete(PathOf(key));
}
