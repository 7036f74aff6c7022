/*
 * Holds the Animation components in m_ListAni and, through the static Instance set in Awake, plays
 * them all at once on OnPlay.
 */
using System.Collections.Generic;
using UnityEngine;

// Plays the map's animations; UI_Main.PlayClick starts them.
public class AnimationManager : MonoBehaviour
{
    public static AnimationManager Instance;

    public List<Animation> m_ListAni = new List<Animation>();

    void Awake()
    {
        Instance = this;
    }

    public void OnPlay()
    {
        for (int i = 0; i < m_ListAni.Count; i++)
        {
            m_ListAni[i].Play();
        }
    }
}
