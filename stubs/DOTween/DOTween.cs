// Stand-in for the DOTween library: tweens that move a value over their duration on the engine's frames.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public enum LogBehaviour { ErrorsOnly }

    public enum Ease { Linear, OutQuad, InOutQuad, InOutCubic, InBack, OutBounce }

    public static class DOTween
    {
        static readonly List<Tween> tweens = new List<Tween>();

        /// <summary>
        /// Init ignores every argument and does nothing in this stub, unlike DOTween, whose Init
        /// sets up the tween engine with these recycling, safe-mode and logging settings.
        /// </summary>
        public static void Init(bool recycleAllByDefault = false, bool useSafeMode = true, LogBehaviour logBehaviour = LogBehaviour.ErrorsOnly) { }

        internal static void Add(Tween t) { tweens.Add(t); }

        internal static void Clear() { tweens.Clear(); }

        internal static int Kill(Component target)
        {
            int n = 0;
            foreach (var t in tweens)
            {
                if (!t.killed && ReferenceEquals(t.target, target))
                {
                    t.killed = true;
                    n++;
                }
            }
            return n;
        }

        /// <summary>Advances every tween by one frame; a tween whose target is destroyed is killed.</summary>
        internal static void Step()
        {
            foreach (var t in tweens.ToArray())
            {
                if (t.killed) continue;
                if (t.target == null) t.killed = true;
                else t.Advance(EngineDriver.FrameTime);
            }
            tweens.RemoveAll(t => t.killed);
        }

        /// <summary>The ease curves: t in [0, 1] to eased progress.</summary>
        internal static float Evaluate(Ease ease, float t)
        {
            switch (ease)
            {
                case Ease.OutQuad: return -t * (t - 2);
                case Ease.InOutQuad: return t < 0.5f ? 2 * t * t : -1 + (4 - 2 * t) * t;
                case Ease.InOutCubic: return t < 0.5f ? 4 * t * t * t : 1 + 4 * (t - 1) * (t - 1) * (t - 1);
                case Ease.InBack: return t * t * (2.70158f * t - 1.70158f);
                case Ease.OutBounce:
                    if (t < 1 / 2.75f) return 7.5625f * t * t;
                    if (t < 2 / 2.75f) { t -= 1.5f / 2.75f; return 7.5625f * t * t + 0.75f; }
                    if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; return 7.5625f * t * t + 0.9375f; }
                    t -= 2.625f / 2.75f;
                    return 7.5625f * t * t + 0.984375f;
                default: return t;
            }
        }
    }

    /// <summary>One tween: the value (as floats) goes from its value at the first update to the end value, plus an
    /// optional offset over the raw progress (jumps, punches).</summary>
    public class Tween
    {
        internal readonly Component target;
        readonly Func<float[]> get;
        readonly Action<float[]> set;
        float[] end;
        readonly float duration;
        readonly bool snapping;
        internal Func<float, float[]> offset;
        internal Ease ease = Ease.OutQuad;
        internal int loops = 1;
        internal bool relative;
        internal bool killed;
        float[] start;
        float elapsed;
        int loopsDone;

        internal Tween(Component target, Func<float[]> get, Action<float[]> set, float[] end, float duration, bool snapping)
        {
            this.target = target;
            this.get = get;
            this.set = set;
            this.end = end;
            this.duration = duration;
            this.snapping = snapping;
            DOTween.Add(this);
        }

        internal void Advance(float dt)
        {
            if (start == null)
            {
                start = get();
                if (end == null) end = (float[])start.Clone();
                else if (relative)
                {
                    for (int i = 0; i < end.Length; i++) end[i] += start[i];
                }
            }
            elapsed += dt;
            if (elapsed >= duration)
            {
                if (loops < 0 || loopsDone + 1 < loops)
                {
                    loopsDone++;
                    elapsed = duration > 0 ? elapsed % duration : 0;
                }
                else
                {
                    Apply(1);
                    killed = true;
                    return;
                }
            }
            Apply(duration > 0 ? elapsed / duration : 1);
        }

        void Apply(float t)
        {
            float e = DOTween.Evaluate(ease, t);
            var add = offset == null ? null : offset(t);
            var value = new float[end.Length];
            for (int i = 0; i < value.Length; i++)
            {
                value[i] = start[i] + (end[i] - start[i]) * e + (add == null ? 0 : add[i]);
                if (snapping) value[i] = (float)Math.Round(value[i]);
            }
            set(value);
        }
    }

    public class Tweener : Tween
    {
        internal Tweener(Component target, Func<float[]> get, Action<float[]> set, float[] end, float duration, bool snapping)
            : base(target, get, set, end, duration, snapping) { }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            t.ease = ease;
            return t;
        }

        /// <summary>-1 loops forever; each loop restarts from the start value.</summary>
        public static T SetLoops<T>(this T t, int loops) where T : Tween
        {
            t.loops = loops;
            return t;
        }

        /// <summary>The end value is taken as an offset from the start value.</summary>
        public static T SetRelative<T>(this T t, bool isRelative = true) where T : Tween
        {
            t.relative = isRelative;
            return t;
        }
    }
}
