// Stand-in for DOTween's tweens (Tween, Tweener, Sequence, Ease, LoopType): eased values played by game time.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum Ease
    {
        Linear = 1,
        OutQuad = 6,
        InCubic = 8,
        OutCubic = 9
    }

    /// <summary>
    /// Only Yoyo is named here, at DOTween's value. The default 0, which DOTween calls Restart,
    /// simply plays each loop forward again, since Goto flips only Yoyo's odd loops.
    /// </summary>
    public enum LoopType
    {
        Yoyo = 1
    }

    public abstract class Tween
    {
        internal Ease m_Ease = Ease.OutQuad;
        internal int m_Loops = 1;
        internal LoopType m_LoopType;
        internal TweenCallback m_OnComplete;
        internal float m_Elapsed;
        internal bool m_Started;
        internal bool m_Completed;
        internal bool m_Killed;
        internal bool m_InSequence;

        // Length of one loop in seconds.
        internal abstract float Duration { get; }

        internal abstract bool TargetGone { get; }

        internal abstract void Startup();

        // Sets the tween at fraction p (0..1) of one loop.
        internal abstract void Apply(float p);

        internal bool Infinite
        {
            get { return m_Loops < 0; }
        }

        internal float FullDuration
        {
            get { return Duration * (m_Loops < 1 ? 1 : m_Loops); }
        }

        // Moves the tween to the given time since its start; true once it has ended.
        internal bool Goto(float elapsed)
        {
            if (!m_Started)
            {
                m_Started = true;
                Startup();
            }
            float d = Duration;
            int loops = m_Loops == 0 ? 1 : m_Loops;
            bool done = loops > 0 && elapsed >= d * loops;
            int loop;
            float p;
            if (done)
            {
                loop = loops - 1;
                p = 1f;
            }
            else if (d <= 0f)
            {
                loop = 0;
                p = 1f;
            }
            else
            {
                loop = (int)(elapsed / d);
                p = (elapsed - loop * d) / d;
            }
            if (m_LoopType == LoopType.Yoyo && loop % 2 == 1)
            {
                p = 1f - p;
            }
            Apply(p);
            if (done && !m_Completed)
            {
                m_Completed = true;
                TweenManager.Call(m_OnComplete);
            }
            return done;
        }

        internal static float Evaluate(Ease ease, float p)
        {
            switch (ease)
            {
                case Ease.Linear:
                    return p;
                case Ease.InCubic:
                    return p * p * p;
                case Ease.OutCubic:
                    float q = p - 1f;
                    return q * q * q + 1f;
                // Only four of DOTween's eases exist here, at DOTween's values, and every value
                // not handled above, OutQuad included, takes the OutQuad curve; DOTween computes a
                // separate curve for each of its eases.
                default:
                    return 1f - (1f - p) * (1f - p);
            }
        }
    }

    public abstract class Tweener : Tween
    {
    }

    // Moves a Vector3 read and written through the target (position, scale).
    internal sealed class Vector3Tweener : Tweener
    {
        Transform m_Target;
        Func<Vector3> m_Getter;
        Action<Vector3> m_Setter;
        Vector3 m_Start;
        Vector3 m_End;
        float m_Duration;
        bool m_Snapping;

        internal Vector3Tweener(Transform target, Func<Vector3> getter, Action<Vector3> setter, Vector3 end, float duration, bool snapping)
        {
            m_Target = target;
            m_Getter = getter;
            m_Setter = setter;
            m_End = end;
            m_Duration = duration;
            m_Snapping = snapping;
        }

        internal override float Duration
        {
            get { return m_Duration; }
        }

        internal override bool TargetGone
        {
            get { return m_Target == null; }
        }

        internal override void Startup()
        {
            m_Start = m_Getter();
        }

        internal override void Apply(float p)
        {
            Vector3 v = Vector3.LerpUnclamped(m_Start, m_End, Evaluate(m_Ease, p));
            if (m_Snapping)
            {
                v = new Vector3((float)Math.Round(v.x), (float)Math.Round(v.y), (float)Math.Round(v.z));
            }
            m_Setter(v);
        }
    }

    // Plays its tweens at the positions they were inserted at.
    public sealed class Sequence : Tween
    {
        internal List<float> m_Positions = new List<float>();
        internal List<Tween> m_Tweens = new List<Tween>();

        internal Sequence()
        {
            m_Ease = Ease.Linear;
        }

        internal override float Duration
        {
            get
            {
                float d = 0f;
                for (int i = 0; i < m_Tweens.Count; i++)
                {
                    d = Math.Max(d, m_Positions[i] + m_Tweens[i].FullDuration);
                }
                return d;
            }
        }

        internal override bool TargetGone
        {
            get
            {
                foreach (Tween t in m_Tweens)
                {
                    if (t.TargetGone)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        internal override void Startup()
        {
        }

        internal override void Apply(float p)
        {
            float time = Evaluate(m_Ease, p) * Duration;
            for (int i = 0; i < m_Tweens.Count; i++)
            {
                Tween t = m_Tweens[i];
                if (time >= m_Positions[i])
                {
                    t.Goto(Math.Min(time - m_Positions[i], t.FullDuration));
                }
                else if (t.m_Started)
                {
                    t.Goto(0f);
                }
            }
        }
    }
}
