using System;
using UnityEngine;

// The bursts of the special items and their combinations.
public class AbilityManager : MonoBehaviour
{
    public static AbilityManager Instance;

    void Awake()
    {
        Instance = this;
    }

    public void Ability_Cross(Board bd, ColorType color)
    {
        throw new NotImplementedException();
    }

    public void Ability_CrossButterfly()
    {
        throw new NotImplementedException();
    }

    public void Ability_CrossLine()
    {
        throw new NotImplementedException();
    }

    public void Ability_LineX(Board bd, ColorType color)
    {
        throw new NotImplementedException();
    }

    public void Ability_LineXButterfly()
    {
        throw new NotImplementedException();
    }

    public void Ability_LineY(Board bd, ColorType color)
    {
        throw new NotImplementedException();
    }

    public void Ability_LineYButterfly()
    {
        throw new NotImplementedException();
    }

    public void Ability_LineLine()
    {
        throw new NotImplementedException();
    }

    public void Ability_Rainbow(Board bd, Action Complete)
    {
        throw new NotImplementedException();
    }

    public void Ability_RainbowButterfly(Board bd)
    {
        throw new NotImplementedException();
    }

    public void Ability_RainbowLine(Board bd)
    {
        throw new NotImplementedException();
    }

    public void Ability_RainbowCross(Board bd)
    {
        throw new NotImplementedException();
    }

    public void Ability_RainbowBomb(Board bd)
    {
        throw new NotImplementedException();
    }

    public void Ability_RainbowRainbow(Board bd, Action Complete)
    {
        throw new NotImplementedException();
    }

    public void Ability_RainbowNormal(Board bd, Action Complete)
    {
        throw new NotImplementedException();
    }

    public void Ability_JellyMon(Board bd, int n, Action Complete)
    {
        throw new NotImplementedException();
    }
}
