using System;
using System.Collections.Generic;
using UnityEngine;

public enum MatchState
{
    Playing
}

public enum TouchState
{
    Switching,
    JellyMonDrop
}

public static class Utils
{
    public enum StepType
    {
        Step
    }
}

// Runs a match-3 stage: board, moves, missions and states.
public class MatchManager : MonoBehaviour
{
    public static MatchManager Instance;
    public static Action SwitchingApply;

    public int m_StageIndex;
    public MatchState m_MatchState;
    public Utils.StepType m_StepType;
    public int ComboCnt;
    public Stage m_CSD;
    public List<Board> m_ListBoard = new List<Board>();

    void Awake()
    {
        Instance = this;
    }

    public void SetTouchState(TouchState state)
    {
        throw new NotImplementedException();
    }

    public void StartGame(int stage)
    {
        throw new NotImplementedException();
    }

    public void EndGame()
    {
        throw new NotImplementedException();
    }

    public void StageFailCount(bool flag)
    {
        throw new NotImplementedException();
    }

    public void Analytics_GameEnd(bool flag)
    {
        throw new NotImplementedException();
    }
}
