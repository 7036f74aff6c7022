// Stand-in for DOTween's entry points and its "[DOTween]" runner object, which advances live tweens every frame.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public class DOTween
    {
        // Capacity is only a hint for the real library's pools.
        public static void SetTweensCapacity(int tweenersCapacity, int sequencesCapacity)
        {
        }

        public static Sequence Sequence()
        {
            return TweenManager.Add(new Sequence());
        }
    }

    internal sealed class TweenManager : MonoBehaviour
    {
        static TweenManager s_Runner;
        static List<Tween> s_Tweens = new List<Tween>();
        static Func<bool> s_BusyCheck = IsBusy;

        internal static T Add<T>(T t) where T : Tween
        {
            if (s_Runner == null)
            {
                // A new world (first use, or the old runner was destroyed): old tweens go with it.
                s_Tweens.Clear();
                GameObject go = new GameObject("[DOTween]");
                UnityEngine.Object.DontDestroyOnLoad(go);
                s_Runner = go.AddComponent<TweenManager>();
            }
            if (!Engine.BusyChecks.Contains(s_BusyCheck))
            {
                Engine.BusyChecks.Add(s_BusyCheck);
            }
            s_Tweens.Add(t);
            return t;
        }

        // True while a tween that will end is still running.
        static bool IsBusy()
        {
            if (s_Runner == null)
            {
                return false;
            }
            foreach (Tween t in s_Tweens)
            {
                if (!t.m_Killed && !t.m_InSequence && !t.Infinite)
                {
                    return true;
                }
            }
            return false;
        }

        internal static void Call(TweenCallback callback)
        {
            if (callback == null)
            {
                return;
            }
            try
            {
                callback();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        }

        void Update()
        {
            // Only this per-frame update with Time.deltaTime exists here. DOTween also offers
            // late, fixed, manual and timescale-independent updates.
            float dt = Time.deltaTime;
            // Callbacks may add tweens: walk a copy.
            foreach (Tween t in s_Tweens.ToArray())
            {
                if (t.m_Killed || t.m_InSequence)
                {
                    continue;
                }
                if (t.TargetGone)
                {
                    t.m_Killed = true;
                    continue;
                }
                t.m_Elapsed += dt;
                if (t.Goto(t.m_Elapsed))
                {
                    t.m_Killed = true;
                }
            }
            s_Tweens.RemoveAll(t => t.m_Killed || t.m_InSequence);
        }
    }
}
