using Newtonsoft.Json;
using UnityEngine;

public static class GameUtils
{
    /// <summary>
    /// The text asset at that Resources path, read as JSON.
    /// </summary>
    public static T DeserializeJsonFile<T>(string path)
    {
        TextAsset asset = Resources.Load(path) as TextAsset;
        return JsonConvert.DeserializeObject<T>(asset.text);
    }

    public static void SetEnable(GameObject go, bool enable)
    {
        go.SetActive(enable);
    }
}
