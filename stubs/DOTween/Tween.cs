// Small working replacement of DOTween (DG.Tweening): tweens, sequences and the engine's per-frame tick.
using System;
using System.Collections.Generic;

namespace DG.Tweening
{
    /// <summary>A callback a tween calls (OnComplete, AppendCallback).</summary>
    public delegate void TweenCallback();

    /// <summary>How a path is drawn between its points; every type is followed piecewise linearly here.</summary>
    public enum PathType
    {
        Linear, CatmullRom
    }

    /// <summary>How a path tween orients its target; held only (rotation is not tweened).</summary>
    public enum PathMode
    {
        Ignore, Full3D, TopDown2D, Sidescroller2D
    }

    /// <summary>Entry point: makes sequences and runs every live tween once per frame.</summary>
    public static class DOTween
    {
        /// <summary>Live tweens run by Tick; a tween put into a sequence leaves it (the sequence runs it).</summary>
        internal static readonly List<Tween> mActive = new List<Tween>();

        /// <summary>A new empty sequence; it starts on the next tick.</summary>
        public static Sequence Sequence()
        {
            return Add(new Sequence());
        }

        internal static T Add<T>(T tween) where T : Tween
        {
            mActive.Add(tween);
            return tween;
        }

        /// <summary>
        /// Advances every live tween by deltaTime (scaled seconds); called by the engine's frame loop.
        /// Tweens created during the tick (e.g. by OnComplete) start on the next tick.
        /// </summary>
        internal static void Tick(float deltaTime)
        {
            foreach (Tween tween in mActive.ToArray())
            {
                if (mActive.Contains(tween))
                {
                    tween.mElapsed += deltaTime;
                    tween.Goto(tween.mElapsed);
                }
            }
            mActive.RemoveAll(t => t.mDone);
        }
    }

    /// <summary>
    /// A tween: from the value found on its first tick to an end value over its duration, linear ease.
    /// It stops quietly (no OnComplete) once its target has been destroyed.
    /// </summary>
    public class Tween
    {
        internal float mDuration;
        internal float mElapsed;
        internal bool mDone;
        internal bool mKilled;
        internal TweenCallback mOnComplete;
        internal readonly UnityEngine.Object mTarget;
        private readonly Func<Action<float>> mBegin;
        private Action<float> mSet;

        internal Tween()
        {
        }

        /// <param name="begin">Called on the first tick: reads the start value, returns the setter for progress 0..1.</param>
        internal Tween(UnityEngine.Object target, float duration, Func<Action<float>> begin)
        {
            mTarget = target;
            mDuration = duration;
            mBegin = begin;
        }

        /// <summary>Moves to local time t; on reaching the end calls OnComplete. Returns true once finished.</summary>
        internal bool Goto(float time)
        {
            if (mDone)
            {
                return true;
            }
            if (!Render(time))
            {
                mDone = mKilled = true;
                return true;
            }
            if (time < mDuration)
            {
                return false;
            }
            mDone = true;
            mOnComplete?.Invoke();
            return true;
        }

        /// <summary>Applies local time t; false when the tween must stop quietly.</summary>
        protected virtual bool Render(float time)
        {
            if (mTarget == null)
            {
                return false;
            }
            mSet ??= mBegin();
            mSet(mDuration > 0f ? Math.Min(1f, time / mDuration) : 1f);
            return true;
        }
    }

    /// <summary>Runs appended tweens, intervals and callbacks in order; joined tweens run alongside the previous append.</summary>
    public class Sequence : Tween
    {
        private sealed class Item
        {
            public float Start;
            public Tween Tween;
            public TweenCallback Callback;
        }

        private readonly List<Item> mItems = new List<Item>();

        /// <summary>Start time of the last appended item, where a Join starts.</summary>
        internal float mLastStart;

        internal void Insert(float start, Tween tween, TweenCallback callback)
        {
            if (tween != null)
            {
                DOTween.mActive.Remove(tween);
                mDuration = Math.Max(mDuration, start + tween.mDuration);
            }
            mItems.Add(new Item { Start = start, Tween = tween, Callback = callback });
            mLastStart = start;
        }

        protected override bool Render(float time)
        {
            foreach (Item item in mItems.ToArray())
            {
                if (time < item.Start)
                {
                    continue;
                }
                if (item.Tween != null)
                {
                    item.Tween.Goto(time - item.Start);
                    if (item.Tween.mKilled)
                    {
                        return false;
                    }
                }
                else if (item.Callback != null)
                {
                    TweenCallback callback = item.Callback;
                    item.Callback = null;
                    callback();
                }
            }
            return true;
        }
    }
}
