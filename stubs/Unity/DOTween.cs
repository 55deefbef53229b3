// Stand-in for DOTween (DG.Tweening): tweens move their value over their duration from the frame after
// they are made, with the chosen ease, and call OnStart and OnComplete; a sequence plays its tweens on
// one timeline (Append, Join, Insert). A tween whose target is destroyed stops quietly.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;
using UnityEngine.UI;

namespace DG.Tweening
{
    public enum Ease
    {
        Unset, Linear, InSine, OutSine, InOutSine, InQuad, OutQuad, InOutQuad, InCubic, OutCubic, InOutCubic,
        InQuart, OutQuart, InOutQuart, InQuint, OutQuint, InOutQuint, InExpo, OutExpo, InOutExpo,
        InCirc, OutCirc, InOutCirc, InElastic, OutElastic, InOutElastic, InBack, OutBack, InOutBack,
        InBounce, OutBounce, InOutBounce
    }

    public enum RotateMode { Fast, FastBeyond360, WorldAxisAdd, LocalAxisAdd }

    public delegate void TweenCallback();
    public delegate void TweenCallback<in T>(T value);

    public abstract class Tween
    {
        internal float duration, elapsed;
        internal Ease ease = Ease.OutQuad;
        internal TweenCallback onStart, onComplete;
        internal bool started, finished, killed;

        /// <summary>Moves the tween to this time from its start.</summary>
        internal void Goto(float time)
        {
            if (killed || finished) return;
            if (!started)
            {
                started = true;
                Startup();
                onStart?.Invoke();
            }
            elapsed = Math.Min(time, duration);
            Render(elapsed);
            if (killed) return;
            if (time >= duration)
            {
                finished = true;
                onComplete?.Invoke();
            }
        }

        internal abstract void Startup();
        internal abstract void Render(float time);
    }

    public sealed class Tweener<T> : Tween
    {
        private readonly Object target;
        private readonly Func<T> getter;
        private readonly Action<T> setter;
        private readonly Func<T, T, float, T> lerp;
        private readonly T end;
        private T start;

        internal Tweener(Object target, Func<T> getter, Action<T> setter, T end, float duration, Func<T, T, float, T> lerp)
        {
            this.target = target;
            this.getter = getter;
            this.setter = setter;
            this.end = end;
            this.duration = duration;
            this.lerp = lerp;
            DOTween.Add(this);
        }

        internal override void Startup() => start = getter();

        internal override void Render(float time)
        {
            if (!(target is null) && !target)
            {
                killed = true;
                return;
            }
            float t = duration <= 0 ? 1f : time / duration;
            setter(lerp(start, end, EaseFunction.Evaluate(ease, t)));
        }
    }

    public sealed class Sequence : Tween
    {
        private readonly List<(float start, Tween tween)> items = new List<(float, Tween)>();
        private float lastStart;

        internal Sequence()
        {
            ease = Ease.Linear;
            DOTween.Add(this);
        }

        internal void Add(float at, Tween tween)
        {
            DOTween.Remove(tween);
            items.Add((at, tween));
            duration = Math.Max(duration, at + tween.duration);
        }

        public Sequence Append(Tween tween)
        {
            lastStart = duration;
            Add(lastStart, tween);
            return this;
        }

        public Sequence Join(Tween tween)
        {
            Add(lastStart, tween);
            return this;
        }

        public Sequence Insert(float atPosition, Tween tween)
        {
            lastStart = atPosition;
            Add(atPosition, tween);
            return this;
        }

        internal override void Startup() { }

        /// <summary>
        /// The sequence's own ease is never applied here: each tween gets the time unchanged,
        /// whereas DOTween eases a sequence's whole timeline when SetEase is called on it.
        /// </summary>
        internal override void Render(float time)
        {
            foreach (var (at, tween) in items.ToList())
                if (time >= at) tween.Goto(time - at);
        }
    }

    public static class DOTween
    {
        private static List<Tween> running = new List<Tween>();
        private static bool hooked;

        static DOTween()
        {
            Engine.ResetHooks += () =>
            {
                running = new List<Tween>();
                hooked = false;
            };
        }

        public static Sequence Sequence() => new Sequence();

        internal static void Add(Tween tween)
        {
            if (!hooked)
            {
                Engine.Tick += Update;
                hooked = true;
            }
            running.Add(tween);
        }

        internal static void Remove(Tween tween) => running.Remove(tween);

        static void Update()
        {
            foreach (Tween tween in running.ToList())
            {
                try
                {
                    tween.Goto(tween.elapsed + Time.deltaTime);
                }
                catch (Exception e)
                {
                    tween.killed = true;
                    Debug.LogException(e);
                }
            }
            running.RemoveAll(t => t.finished || t.killed);
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T tween, Ease ease) where T : Tween { tween.ease = ease; return tween; }
        /// <summary>
        /// isIndependentUpdate is ignored in this stub: every tween advances by Time.deltaTime. In
        /// DOTween, SetUpdate(true) makes the tween run on unscaled time, unaffected by
        /// Time.timeScale.
        /// </summary>
        public static T SetUpdate<T>(this T tween, bool isIndependentUpdate) where T : Tween => tween;
        public static T OnStart<T>(this T tween, TweenCallback action) where T : Tween { tween.onStart = action; return tween; }
        public static T OnComplete<T>(this T tween, TweenCallback action) where T : Tween { tween.onComplete = action; return tween; }
    }

    public static class ShortcutExtensions
    {
        static Vector2 Lerp2(Vector2 a, Vector2 b, float t) => Vector2.LerpUnclamped(a, b, t);
        static Vector3 Lerp3(Vector3 a, Vector3 b, float t) => Vector3.LerpUnclamped(a, b, t);

        /// <summary>
        /// snapping is ignored here and in DOSizeDelta and DOMove, whereas in DOTween true rounds
        /// the tweened values to whole numbers.
        /// </summary>
        public static Tweener<Vector2> DOAnchorPos(this RectTransform target, Vector2 endValue, float duration, bool snapping = false) =>
            new Tweener<Vector2>(target, () => target.anchoredPosition, v => target.anchoredPosition = v, endValue, duration, Lerp2);

        public static Tweener<Vector2> DOSizeDelta(this RectTransform target, Vector2 endValue, float duration, bool snapping = false) =>
            new Tweener<Vector2>(target, () => target.sizeDelta, v => target.sizeDelta = v, endValue, duration, Lerp2);

        public static Tweener<Vector3> DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false) =>
            new Tweener<Vector3>(target, () => target.position, v => target.position = v, endValue, duration, Lerp3);

        public static Tweener<Vector3> DOScale(this Transform target, Vector3 endValue, float duration) =>
            new Tweener<Vector3>(target, () => target.localScale, v => target.localScale = v, endValue, duration, Lerp3);

        public static Tweener<Vector3> DOScale(this Transform target, float endValue, float duration) =>
            target.DOScale(Vector3.one * endValue, duration);

        public static Tweener<Quaternion> DORotateQuaternion(this Transform target, Quaternion endValue, float duration) =>
            new Tweener<Quaternion>(target, () => target.rotation, v => target.rotation = v, endValue, duration, Quaternion.Slerp);

        /// <summary>
        /// The mode is ignored in this stub, which always takes the shortest Slerp to the end
        /// rotation. In DOTween, FastBeyond360 can turn past 360 degrees, and the axis-add modes
        /// add the angles to the current rotation.
        /// </summary>
        public static Tweener<Quaternion> DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast) =>
            target.DORotateQuaternion(Quaternion.Euler(endValue), duration);

        public static Tweener<Color> DOColor(this Graphic target, Color endValue, float duration) =>
            new Tweener<Color>(target, () => target.color, v => target.color = v, endValue, duration, Color.LerpUnclamped);
    }

    public static class DOVirtual
    {
        public static Tweener<float> Float(float from, float to, float duration, TweenCallback<float> onVirtualUpdate) =>
            Virtual(from, to, duration, onVirtualUpdate, (a, b, t) => a + (b - a) * t);

        public static Tweener<Color> Color(UnityEngine.Color from, UnityEngine.Color to, float duration, TweenCallback<UnityEngine.Color> onVirtualUpdate) =>
            Virtual(from, to, duration, onVirtualUpdate, UnityEngine.Color.LerpUnclamped);

        public static Tweener<UnityEngine.Vector2> Vector2(UnityEngine.Vector2 from, UnityEngine.Vector2 to, float duration, TweenCallback<UnityEngine.Vector2> onVirtualUpdate) =>
            Virtual(from, to, duration, onVirtualUpdate, UnityEngine.Vector2.LerpUnclamped);

        static Tweener<T> Virtual<T>(T from, T to, float duration, TweenCallback<T> onUpdate, Func<T, T, float, T> lerp)
        {
            return new Tweener<T>(null, () => from, v => onUpdate(v), to, duration, lerp);
        }
    }

    internal static class EaseFunction
    {
        const float Back = 1.70158f;

        internal static float Evaluate(Ease ease, float t)
        {
            t = Mathf.Clamp01(t);
            switch (ease)
            {
                case Ease.Linear: return t;
                case Ease.InSine: return 1 - MathF.Cos(t * MathF.PI / 2);
                case Ease.OutSine: return MathF.Sin(t * MathF.PI / 2);
                case Ease.InOutSine: return -(MathF.Cos(MathF.PI * t) - 1) / 2;
                case Ease.InQuad: return In(t, 2);
                case Ease.InCubic: return In(t, 3);
                case Ease.OutCubic: return Out(t, 3);
                case Ease.InOutCubic: return InOut(t, 3);
                case Ease.InQuart: return In(t, 4);
                case Ease.OutQuart: return Out(t, 4);
                case Ease.InOutQuart: return InOut(t, 4);
                case Ease.InQuint: return In(t, 5);
                case Ease.OutQuint: return Out(t, 5);
                case Ease.InOutQuint: return InOut(t, 5);
                case Ease.InOutQuad: return InOut(t, 2);
                case Ease.InExpo: return t == 0 ? 0 : MathF.Pow(2, 10 * t - 10);
                case Ease.OutExpo: return t == 1 ? 1 : 1 - MathF.Pow(2, -10 * t);
                case Ease.InOutExpo: return t < 0.5f ? Evaluate(Ease.InExpo, t * 2) / 2 : 0.5f + Evaluate(Ease.OutExpo, t * 2 - 1) / 2;
                case Ease.InCirc: return 1 - MathF.Sqrt(1 - t * t);
                case Ease.OutCirc: return MathF.Sqrt(1 - (t - 1) * (t - 1));
                case Ease.InOutCirc: return t < 0.5f ? Evaluate(Ease.InCirc, t * 2) / 2 : 0.5f + Evaluate(Ease.OutCirc, t * 2 - 1) / 2;
                case Ease.InBack: return t * t * ((Back + 1) * t - Back);
                case Ease.OutBack: return 1 - Evaluate(Ease.InBack, 1 - t);
                case Ease.InOutBack: return t < 0.5f ? Evaluate(Ease.InBack, t * 2) / 2 : 0.5f + Evaluate(Ease.OutBack, t * 2 - 1) / 2;
                case Ease.OutBounce: return Bounce(t);
                case Ease.InBounce: return 1 - Bounce(1 - t);
                case Ease.InOutBounce: return t < 0.5f ? (1 - Bounce(1 - 2 * t)) / 2 : (1 + Bounce(2 * t - 1)) / 2;
                case Ease.InElastic: return t == 0 || t == 1 ? t : -MathF.Pow(2, 10 * t - 10) * MathF.Sin((t * 10 - 10.75f) * 2 * MathF.PI / 3);
                case Ease.OutElastic: return t == 0 || t == 1 ? t : MathF.Pow(2, -10 * t) * MathF.Sin((t * 10 - 0.75f) * 2 * MathF.PI / 3) + 1;
                case Ease.InOutElastic: return t < 0.5f ? Evaluate(Ease.InElastic, t * 2) / 2 : 0.5f + Evaluate(Ease.OutElastic, t * 2 - 1) / 2;
                default: return Out(t, 2);
            }
        }

        static float In(float t, int power) => MathF.Pow(t, power);
        static float Out(float t, int power) => 1 - MathF.Pow(1 - t, power);
        static float InOut(float t, int power) => t < 0.5f ? MathF.Pow(2, power - 1) * MathF.Pow(t, power) : 1 - MathF.Pow(-2 * t + 2, power) / 2;

        static float Bounce(float t)
        {
            const float n = 7.5625f, d = 2.75f;
            if (t < 1 / d) return n * t * t;
            if (t < 2 / d) return n * (t -= 1.5f / d) * t + 0.75f;
            if (t < 2.5f / d) return n * (t -= 2.25f / d) * t + 0.9375f;
            return n * (t -= 2.625f / d) * t + 0.984375f;
        }
    }
}
