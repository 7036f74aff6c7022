/*
 * Loads world and tutorial data from JSON text assets under Resources, and moves any object to and
 * from PlayerPrefs as a JSON string, all through Newtonsoft.Json. WorldData is the shape LoadWorld
 * deserializes into. After reading it, LoadWorld walks every stage through AllStages to fill a
 * lookup of mission type by stage index. SaveTutorial writes indented JSON to a file, not to an
 * asset, and creates the folder first.
 */
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using UnityEngine;

// 월드 맵 데이터 (Resources/World/World<n>.json)
public class WorldData
{
    public List<Chapter> m_ListChapter = new List<Chapter>();
    public List<Stage> m_ListSpecialStage = new List<Stage>();

    [JsonIgnore]
    public Dictionary<string, MissionType> m_DicMissionType = new Dictionary<string, MissionType>();

    /// <summary>
    /// Yields stages lazily: each chapter's stages in list order, then the special stages.
    /// </summary>
    public IEnumerable<Stage> AllStages()
    {
        foreach (Chapter chapter in m_ListChapter)
        {
            foreach (Stage stage in chapter.m_ListStage)
            {
                yield return stage;
            }
        }
        foreach (Stage stage in m_ListSpecialStage)
        {
            yield return stage;
        }
    }
}

// 데이터 로드/저장 (Resources 의 json, PlayerPrefs 의 json 문자열)
public static class DataManager
{
    public static WorldData LoadWorld(int index)
    {
        TextAsset asset = Resources.Load<TextAsset>("World/World" + index);
        WorldData world = JsonConvert.DeserializeObject<WorldData>(asset.text);
        foreach (Stage stage in world.AllStages())
        {
            // Keyed by the index as a string; when an index repeats, the mission type of the last
            // stage walked is kept.
            world.m_DicMissionType[stage.index.ToString()] = stage.missionType;
        }
        return world;
    }

    public static TutorialSaveInfo LoadTutorial(int stage)
    {
        TextAsset asset = Resources.Load<TextAsset>("Tutorial/" + stage);
        if (asset == null)
        {
            return null;
        }
        return JsonConvert.DeserializeObject<TutorialSaveInfo>(asset.text);
    }

    public static void SaveTutorial(int stage, TutorialSaveInfo info)
    {
        string path = Path.Combine(Resources.Folder, "Tutorial", stage + ".json");
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        File.WriteAllText(path, JsonConvert.SerializeObject(info, Formatting.Indented));
    }

    public static T LoadFromPlayerPrefs<T>(string key)
    {
        // An absent key gives default(T), which is null for reference types, so callers can fall
        // back with ??.
        if (!PlayerPrefs.HasKey(key))
        {
            return default(T);
        }
        return JsonConvert.DeserializeObject<T>(PlayerPrefs.GetString(key));
    }

    public static void SaveToPlayerPrefs<T>(string key, T data)
    {
        PlayerPrefs.SetString(key, JsonConvert.SerializeObject(data));
    }
}
