/// <summary>
/// 스테이지 데이터 (World json)
/// </summary>
[System.Serializable]
public class Stage
{
    public int index;
    public MissionType missionType;
    public int limit_Move;
    public int TimeBomb_FirstCount;
}
