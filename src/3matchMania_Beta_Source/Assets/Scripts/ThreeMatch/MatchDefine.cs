/*
 * Constants for the match board: 9 by 9 limits, 6 colors, and 0.72 width and height values.
 */
using UnityEngine;


public class MatchDefine
{
    public const int MaxX = 9;
    public const int MaxY = 9;
    public const int MaxColor = 6;

    public const float BoardWidth = 0.72f;
    public const float BoardHeight = 0.72f;
}
