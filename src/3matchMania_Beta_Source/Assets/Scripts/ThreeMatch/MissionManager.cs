/*
 * Keeps copies of the stage's missions, counts one down for each matching burst, and reports the
 * stage clear when no count is left above zero.
 */
using System.Collections.Generic;
using UnityEngine;

// One mission of the stage: what to clear, and how many are left.
public class MissionInfo
{
    public MissionType type;
    public MissionKind kind;
    public int count;
}

// Counts the stage's missions down as items burst.
public class MissionManager : MonoBehaviour
{
    public static MissionManager Instance;

    public List<MissionInfo> List_MsInfo_PC = new List<MissionInfo>();

    void Awake()
    {
        Instance = this;
    }

    public void Init(List<MissionInfo> missions)
    {
        List_MsInfo_PC.Clear();
        foreach (MissionInfo info in missions)
        {
            // Copies are stored, so counting down leaves the caller's list untouched.
            List_MsInfo_PC.Add(new MissionInfo { type = info.type, kind = info.kind, count = info.count });
        }
    }

    public void MissionApply(GameObject obj, MissionType type, MissionKind kind)
    {
        foreach (MissionInfo info in List_MsInfo_PC)
        {
            // Only the first open mission with the same type and kind counts. With two such
            // missions, the first is spent to zero before the second is touched.
            if (info.type == type && info.kind == kind && info.count > 0)
            {
                info.count--;
                return;
            }
        }
    }

    public bool IsClear()
    {
        // An empty list counts as clear, since TrueForAll on no items returns true.
        return List_MsInfo_PC.TrueForAll(info => info.count <= 0);
    }
}
