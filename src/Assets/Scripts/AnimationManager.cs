using System;
using UnityEngine;

// Plays the map's animations; UI_Main.PlayClick starts them.
public class AnimationManager : MonoBehaviour
{
    public static AnimationManager Instance;

    public void OnPlay()
    {
        throw new NotImplementedException();
    }
}
