// Stand-in for DOTween's extension methods: tween settings and the Transform shortcuts.
using UnityEngine;

namespace DG.Tweening
{
    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            t.m_Ease = ease;
            return t;
        }

        // loops -1 repeats forever.
        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
        {
            t.m_Loops = loops;
            t.m_LoopType = loopType;
            return t;
        }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.m_OnComplete = action;
            return t;
        }

        /// <summary>
        /// DOTween refuses a tween already nested in a Sequence; this stub only sets m_InSequence
        /// and adds it again without that check.
        /// </summary>
        public static Sequence Insert(this Sequence s, float atPosition, Tween t)
        {
            t.m_InSequence = true;
            s.m_Positions.Add(atPosition);
            s.m_Tweens.Add(t);
            return s;
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOScale(this Transform target, float endValue, float duration)
        {
            return TweenManager.Add(new Vector3Tweener(target, () => target.localScale, v => target.localScale = v, new Vector3(endValue, endValue, endValue), duration, false));
        }

        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return TweenManager.Add(new Vector3Tweener(target, () => target.position, v => target.position = v, endValue, duration, snapping));
        }
    }
}
