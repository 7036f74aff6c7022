/// <summary>
/// Game screens that SetGameState switches between, and the kinds of achievement.
/// </summary>
public enum GAMESTATE
{
    Appear,
    Main,
    WorldMap,
    ThreeMatch,
    CarPort,
}

public enum AchievementType
{
    Stage,
    Star,
    Combo,
    Score,
}
