using System;
using System.Collections.Generic;
using UnityEngine;

// One mission of the stage: what to clear.
public class MissionInfo
{
    public MissionType type;
    public MissionKind kind;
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

    public void MissionApply(GameObject obj, MissionType type, MissionKind kind)
    {
        throw new NotImplementedException();
    }
}
