using System.IO;
using UnityEngine;

/// <summary>
/// Writes SaveData.Instance as JSON to a file under persistentDataPath and reads it back.
/// </summary>
public static class GSF_SaveLoad
{
    static string SavePath
    {
        get { return Path.Combine(Application.persistentDataPath, "SaveData.json"); }
    }

    public static void SaveProgress()
    {
        File.WriteAllText(SavePath, JsonUtility.ToJson(SaveData.Instance));
    }

    /// <summary>
    /// With no file yet, a new record with SaveData's defaults is read from an empty object, so its
    /// lists are empty rather than null, as in a loaded one.
    /// </summary>
    public static void LoadProgress()
    {
        SaveData.Instance = JsonUtility.FromJson<SaveData>(File.Exists(SavePath) ? File.ReadAllText(SavePath) : "{}");
    }
}
