using System.Collections.Generic;

/// <summary>
/// 스테이지 데이터 (World json)
/// </summary>
[System.Serializable]
public class Stage
{
    /// <summary>
    /// Initialized to an empty list, so a newly constructed Stage never has null missions.
    /// </summary>
    public int index;
    public MissionType missionType;
    public int limit_Move;
    public int TimeBomb_FirstCount;
    public List<MissionInfo> missions = new List<MissionInfo>();
    public List<int> star_Score;        // the score of each star
    public List<string> layout;         // 9 rows of 9 cells (MatchManager.CreateBoard)
}
