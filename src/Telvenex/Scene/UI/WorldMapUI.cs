using System;
using UnityEngine;

// The world map's UI (GAMESTATE.WorldMap): gold and the my-truck button.
public class WorldMapUI : UI_Base
{
    public static WorldMapUI instance;

    public Transform mytruckpostion;

    public override void StartUI()
    {
        throw new NotImplementedException();
    }

    public override void EndUI()
    {

    }

    public void GoldSetting(int gold)
    {
        throw new NotImplementedException();
    }
}
