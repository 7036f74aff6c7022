using System;
using UnityEngine;

// A stage button on the world map: number, stars, mission sprite, gold box.
public class StageItem : MonoBehaviour
{
    public int theme;
    public int StageNumber;
    public int stagePart;
    public int gold;
    public int acquiredStar;
    public int NeedStar;
    public StageGoldBox cgoldbox;

    public void StageNumberSetting()
    {
        throw new NotImplementedException();
    }

    public void GoldBoxSetting()
    {
        throw new NotImplementedException();
    }

    public void stagestarsetting(int star)
    {
        throw new NotImplementedException();
    }

    public void BGSetting(string sprite)
    {
        throw new NotImplementedException();
    }

    public void aquiredStarSetting(int cnt)
    {
        throw new NotImplementedException();
    }

    public void DirachiveStarSetting(int star)
    {
        throw new NotImplementedException();
    }
}
