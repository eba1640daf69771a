// Small working replacement of DOTween's shortcut and settings extension methods (DG.Tweening).
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    /// <summary>The DO* shortcuts: each makes a tween that starts on the next tick.</summary>
    public static class ShortcutExtensions
    {
        /// <summary>Tweens the text's colour to endValue.</summary>
        public static Tween DOColor(this Text target, Color endValue, float duration)
        {
            return DOTween.Add(new Tween(target, duration, () =>
            {
                Color from = target.color;
                return t => target.color = new Color(Lerp(from.r, endValue.r, t), Lerp(from.g, endValue.g, t),
                    Lerp(from.b, endValue.b, t), Lerp(from.a, endValue.a, t));
            }));
        }

        /// <summary>Tweens the alpha of the image's colour to endValue.</summary>
        public static Tween DOFade(this Image target, float endValue, float duration)
        {
            return DOTween.Add(new Tween(target, duration, () =>
            {
                float from = target.color.a;
                return t =>
                {
                    Color color = target.color;
                    color.a = Lerp(from, endValue, t);
                    target.color = color;
                };
            }));
        }

        /// <summary>Tweens the material's float property to endValue.</summary>
        public static Tween DOFloat(this Material target, float endValue, string property, float duration)
        {
            return DOTween.Add(new Tween(target, duration, () =>
            {
                float from = target.GetFloat(property);
                return t => target.SetFloat(property, Lerp(from, endValue, t));
            }));
        }

        /// <summary>
        /// Moves the transform's local position from where it is through each point in order, piecewise
        /// linearly, each segment taking an equal share of the duration (type, mode and resolution are held only).
        /// </summary>
        public static Tween DOLocalPath(this Transform target, Vector3[] path, float duration,
            PathType pathType, PathMode pathMode, int resolution)
        {
            return DOTween.Add(new Tween(target, duration, () =>
            {
                Vector3[] points = new Vector3[path.Length + 1];
                points[0] = target.localPosition;
                path.CopyTo(points, 1);
                return t =>
                {
                    int segments = points.Length - 1;
                    float at = t * segments;
                    int i = System.Math.Min((int)at, segments - 1);
                    target.localPosition = i < 0 ? points[0] : points[i] + (points[i + 1] - points[i]) * (at - i);
                };
            }));
        }

        /// <summary>Tweens the y of the transform's world position to endValue.</summary>
        public static Tween DOMoveY(this Transform target, float endValue, float duration)
        {
            return DOTween.Add(new Tween(target, duration, () =>
            {
                float from = target.position.y;
                return t =>
                {
                    Vector3 position = target.position;
                    position.y = Lerp(from, endValue, t);
                    target.position = position;
                };
            }));
        }

        /// <summary>Kills the target's live tweens without completing them; returns how many.</summary>
        public static int DOKill(this Component target)
        {
            return DOTween.mActive.RemoveAll(tween => ReferenceEquals(tween.mTarget, target));
        }

        private static float Lerp(float from, float to, float t)
        {
            return from + (to - from) * t;
        }
    }

    /// <summary>Settings and sequence building on tweens.</summary>
    public static class TweenSettingsExtensions
    {
        /// <summary>Calls action once when the tween completes (not when it is stopped by a destroyed target).</summary>
        public static T OnComplete<T>(this T tween, TweenCallback action) where T : Tween
        {
            tween.mOnComplete = action;
            return tween;
        }

        /// <summary>Adds the tween at the end of the sequence; the sequence runs it from then on.</summary>
        public static Sequence Append(this Sequence sequence, Tween tween)
        {
            sequence.Insert(sequence.mDuration, tween, null);
            return sequence;
        }

        /// <summary>Adds the tween to start with the previously appended item.</summary>
        public static Sequence Join(this Sequence sequence, Tween tween)
        {
            sequence.Insert(sequence.mLastStart, tween, null);
            return sequence;
        }

        /// <summary>Adds a pause of the given seconds at the end of the sequence.</summary>
        public static Sequence AppendInterval(this Sequence sequence, float interval)
        {
            sequence.mLastStart = sequence.mDuration;
            sequence.mDuration += interval;
            return sequence;
        }

        /// <summary>Adds a callback at the end of the sequence.</summary>
        public static Sequence AppendCallback(this Sequence sequence, TweenCallback callback)
        {
            sequence.Insert(sequence.mDuration, null, callback);
            return sequence;
        }
    }
}
