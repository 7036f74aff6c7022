using System;
using System.Collections.Generic;
using UnityEngine;

// The match-3 screen's UI (GAMESTATE.ThreeMatch).
public class UI_ThreeMatch : UI_Base
{
    public static UI_ThreeMatch Instance;

    public List<object> CashItemCovers = new List<object>();

    public override void StartUI()
    {
        throw new NotImplementedException();
    }

    public override void EndUI()
    {

    }

    public void JellyMon_Select(bool select)
    {
        throw new NotImplementedException();
    }

    public void TutorialCashItemInit(int index)
    {
        throw new NotImplementedException();
    }
}
