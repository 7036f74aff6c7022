// Kinds, colours, missions and directions of the match-3 board.

public enum ItemType
{
    None = 0,
    Normal,
    Butterfly,
    Line_X,
    Line_Y,
    Line_C,
    Bomb,
    Rainbow,
    Mystery,
    Chameleon,
    JellyMon,
    JellyBear,
    TimeBomb,
    Key,
    /// <summary>
    /// CondItem_Last takes 14, the value after Key; every member before it counts up by one from
    /// None = 0.
    /// </summary>
    CondItem_Last
}

// (int)color - 1 indexes the six colour lists
public enum ColorType
{
    None = 0,
    RED,
    ORANGE,
    YELLOW,
    GREEN,
    BLUE,
    PURPLE,
    /// <summary>
    /// none is a second name for None, both 0, so a value of 0 may print as either name.
    /// </summary>
    none = None
}

public enum MissionKind
{
    None = 0,
    /// <summary>
    /// Red to Purple get 1 to 6, the same numbers as ColorType RED to PURPLE.
    /// </summary>
    Red,
    Orange,
    Yellow,
    Green,
    Blue,
    Purple,
    Line,
    Line_Line,
    Cross,
    Cross_Line,
    Cross_Cross,
    Rainbow,
    Rainbow_Line,
    Rainbow_Cross,
    Rainbow_Bomb,
    Rainbow_Rainbow,
    Spiral,
    TimeBomb,
    Cracker
}

public enum MissionType
{
    OrderN,
    OrderS,
    Wafer,
    Food,
    Bear,
    IceCream,
    Jam,
    Stele
}

// 1..4 are the four sides
public enum SQR_DIR
{
    NONE = 0,
    TOP = 1,
    RIGHT = 2,
    BOTTOM = 3,
    LEFT = 4,
    /// <summary>
    /// The diagonals follow as 5 to 8, clockwise from TOPRIGHT.
    /// </summary>
    TOPRIGHT,
    BOTTOMRIGHT,
    BOTTOMLEFT,
    TOPLEFT
}

public enum CashItem
{
    Hammer = 0,
    Bomb = 1,
    Lightning = 2
}

public enum LineType
{
    LineX,
    LineY,
    CrossLT,
    CrossRT
}
