// A possible move found by AutoPlayManager and its weights.
public class AutoMatchData
{
    public Item SwapA;
    public Item SwapB;
    public ItemType MatchingType;
    public int MissionWeight;
    public int BurstCount;
    public int Priority;

    /// <summary>
    /// Stores the swap pair and its three weights as given, with no checks.
    /// </summary>
    public AutoMatchData(Item swapA, Item swapB, ItemType type, int missionWeight, int burstCount, int priority)
    {
        SwapA = swapA;
        SwapB = swapB;
        MatchingType = type;
        MissionWeight = missionWeight;
        BurstCount = burstCount;
        Priority = priority;
    }
}
