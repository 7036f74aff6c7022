/*
 * Loads the game's JSON tables from Resources/Table into lists, either typed rows or rows of loose
 * key/value dictionaries, and serves localized strings. Each Load_ method must run before its list
 * is read, because the fields stay null until then. The localizing table becomes a lookup from
 * index to per-language text. LocalTextSetting picks the language and saves it, and
 * GetLocalizeText reads that language's column.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

public class AchivementData
{
    public AchievementType type;
    public int value;
}

public class MissionGoldData
{
    public int rewardgold;
    public int[] item;
}

public class FoodtruckData
{
    public int moveplus;
    public int scoreplus;
    public int goldplus;
    public int bonusplus;
}

public class GoldBoxStageData
{
    public int stage;
    public int gold;
}

public class GateWayData
{
    public int stage;
    public int needstar;
}

public class LocalizeData
{
    public int index;
    public string[] text; // Language 순서
}

// Resources/Table/*.json 테이블 로드
public class TableDataManager : Singleton<TableDataManager>
{
    public enum Language
    {
        English,
        Korean,
    }

    public Language currentLanguage;

    public List<AchivementData> m_achivement;
    public List<MissionGoldData> m_missiongold;
    public List<FoodtruckData> m_Foodtruck;
    public List<GoldBoxStageData> m_GoldBoxStage;
    public List<GateWayData> m_GateWay;
    /// <summary>
    /// Tables read as dictionaries keep each JSON object's fields under their names, so readers
    /// look values up by key.
    /// </summary>
    public List<Dictionary<string, object>> m_DailyReward;
    public List<Dictionary<string, object>> m_BuyGold;
    public List<Dictionary<string, object>> m_FreeCoinReward;
    public List<Dictionary<string, object>> m_PackageItem;
    Dictionary<int, string[]> m_Localize = new Dictionary<int, string[]>();

    List<T> LoadTable<T>(string name)
    {
        TextAsset asset = Resources.Load<TextAsset>("Table/" + name);
        // Each table file must hold one JSON array whose objects map onto T's fields by name.
        return JsonConvert.DeserializeObject<List<T>>(asset.text);
    }

    public void Load_GateWay()
    {
        m_GateWay = LoadTable<GateWayData>("GateWay");
    }

    public void Load_GoldBox()
    {
        m_GoldBoxStage = LoadTable<GoldBoxStageData>("GoldBox");
    }

    public void Load_Shop()
    {
        m_Foodtruck = LoadTable<FoodtruckData>("Shop");
    }

    public void Load_DailyReward()
    {
        m_DailyReward = LoadTable<Dictionary<string, object>>("DailyReward");
    }

    public void Load_MissionGold()
    {
        m_missiongold = LoadTable<MissionGoldData>("MissionGold");
    }

    public void Load_BuyGold()
    {
        m_BuyGold = LoadTable<Dictionary<string, object>>("BuyGold");
    }

    public void Load_Achivement()
    {
        m_achivement = LoadTable<AchivementData>("Achivement");
    }

    public void Load_FreeCoinReward()
    {
        m_FreeCoinReward = LoadTable<Dictionary<string, object>>("FreeCoinReward");
    }

    public void Load_PackageItem()
    {
        m_PackageItem = LoadTable<Dictionary<string, object>>("PackageItem");
    }

    public void Load_LocalizingTable()
    {
        m_Localize.Clear();
        foreach (LocalizeData data in LoadTable<LocalizeData>("Localizing"))
        {
            // A repeated index keeps the text of the later row; clearing first makes a reload
            // replace the table rather than merge into it.
            m_Localize[data.index] = data.text;
        }
    }

    // 폰 언어로 현재 언어를 정하고 저장
    public void LocalTextSetting(string language)
    {
        // Only the exact string Korean selects Korean; any other value, including null, falls back
        // to English.
        currentLanguage = language == "Korean" ? Language.Korean : Language.English;
        SecurityPlayerPrefs.SetInt("CurrenLanguage", (int)currentLanguage);
    }

    public string GetLocalizeText(int index)
    {
        string[] text;
        if (!m_Localize.TryGetValue(index, out text))
        {
            // A missing index logs a warning and returns an empty string instead of throwing.
            Debug.LogWarning("Localize text not found : " + index);
            return string.Empty;
        }
        // The enum value is the column, so each text array is read at 0 for English and at 1 for
        // Korean.
        return text[(int)currentLanguage];
    }
}
