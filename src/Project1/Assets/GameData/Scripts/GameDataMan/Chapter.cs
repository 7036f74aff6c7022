using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Stage의 리스트를 관리 하는 Chapter 정의
/// </summary>
[System.Serializable]
public class Chapter {
    //아래 2개는 sd 및 저장을 위한 key
    public string sd_Key;
    public ChapterSD _sd;

    //스테이지 리스트 management
    public List<Stage> m_ListStage = new List<Stage>();

    /// <summary>
    /// Lazy-loads by sd_Key on first read, falling back to a new ChapterSD, so this never returns
    /// null.
    /// </summary>
    public ChapterSD m_SD {
        get {
            if(_sd == null) {
                _sd = DataManager.LoadFromPlayerPrefs<ChapterSD>(sd_Key);
            }
            //없을 경우 새로 만들기
            if(_sd == null) {
                _sd = new ChapterSD();
            }
            return _sd;
        }
        set {
            _sd = value;
        }
    }

    //chapter 데이터 save
    public void SaveData() {
        // Reading m_SD here ensures a non-null value is saved.
        DataManager.SaveToPlayerPrefs<ChapterSD>(sd_Key, m_SD);
    }
}
