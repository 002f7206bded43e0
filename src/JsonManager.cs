using System.IO;
using System.Text.Json;

/// <summary>
/// Reads and writes save files as JSON of public fields (Save.Json, ChampionshipInfo.Json).
/// </summary>
public class JsonManager
{
    private static readonly JsonSerializerOptions _options = new JsonSerializerOptions { IncludeFields = true };

    /// <summary>
    /// Reads the file at path into a T. The file must exist: callers check or wrote it before.
    /// </summary>
    public static T ReadFromJosn<T>(string path)
    {
        return JsonSerializer.Deserialize<T>(File.ReadAllText(path), _options);
    }

    /// <summary>
    /// Writes obj to path, replacing the file.
    /// </summary>
    public static void SaveToJson<T>(T obj, string path)
    {
        File.WriteAllText(path, JsonSerializer.Serialize(obj, _options));
    }
}
