// Stand-in for the DOTween plug-in (not the real library): tweens, sequences, eases and loops driven
// each frame by DOTweenComponent, with only the members the project calls.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum Ease
    {
        Unset, Linear, InSine, OutSine, InOutSine, InQuad, OutQuad, InOutQuad, InCubic, OutCubic, InOutCubic,
        InQuart, OutQuart, InOutQuart, InQuint, OutQuint, InOutQuint, InExpo, OutExpo, InOutExpo,
        InCirc, OutCirc, InOutCirc, InElastic, OutElastic, InOutElastic, InBack, OutBack, InOutBack,
        InBounce, OutBounce, InOutBounce, Flash, InFlash, OutFlash, InOutFlash
    }

    public enum LoopType
    {
        Restart, Yoyo, Incremental
    }

    /// <summary>
    /// A tween plays from the frame after it is made, once DOTweenComponent runs. Its position is
    /// (loop, time in that loop); Render applies the value at that position.
    /// </summary>
    public abstract class Tween
    {
        internal float duration;
        internal int loops = 1; // -1 = forever
        internal LoopType loopType;
        internal Ease ease = Ease.Unset;
        internal bool started, complete;
        internal int loop;
        internal float elapsed;

        protected abstract void Render(int loop, float time);

        internal float FullDuration { get { return loops < 0 ? float.PositiveInfinity : duration * loops; } }

        // Top-level update: every loop end that dt crosses is rendered, so callbacks are not skipped.
        internal void Step(float dt)
        {
            started = true;
            if (duration <= 0f)
            {
                Render(0, 0f);
                complete = true;
                return;
            }
            elapsed += dt;
            while (elapsed >= duration && !complete)
            {
                Render(loop, duration);
                if (loops >= 0 && loop + 1 >= loops)
                {
                    complete = true;
                }
                else
                {
                    elapsed -= duration;
                    loop++;
                }
            }
            if (!complete)
            {
                Render(loop, elapsed);
            }
        }

        // Nested update (inside a sequence): jump to a time in [0, FullDuration].
        internal void Goto(float t)
        {
            started = true;
            int l = duration > 0f ? (int)(t / duration) : 0;
            if (loops >= 0 && l >= loops)
            {
                l = Math.Max(loops - 1, 0);
            }
            Render(l, t - l * duration);
        }

        internal bool Backwards(int l)
        {
            return loopType == LoopType.Yoyo && (l & 1) == 1;
        }
    }

    /// <summary>
    /// Moves one value (up to three floats, held in a Vector3) from the value read when it starts
    /// to its end value. A tween whose target Object was destroyed stops.
    /// </summary>
    public class Tweener : Tween
    {
        private readonly UnityEngine.Object target;
        private readonly Func<Vector3> getter;
        private readonly Action<Vector3> setter;
        private readonly Vector3 endValue;
        private Vector3 startValue;
        private bool captured;
        internal bool snapping;

        internal Tweener(UnityEngine.Object target, Func<Vector3> getter, Action<Vector3> setter, Vector3 endValue, float duration)
        {
            this.target = target;
            this.getter = getter;
            this.setter = setter;
            this.endValue = endValue;
            this.duration = duration;
            DOTween.Add(this);
        }

        protected override void Render(int l, float time)
        {
            if (target == null)
            {
                complete = true;
                return;
            }
            if (!captured)
            {
                captured = true;
                startValue = getter();
            }
            float f = duration > 0f ? time / duration : 1f;
            if (Backwards(l))
            {
                f = 1f - f;
            }
            Vector3 change = endValue - startValue;
            Vector3 v = startValue + change * EaseManager.Evaluate(ease == Ease.Unset ? Ease.OutQuad : ease, f);
            if (loopType == LoopType.Incremental)
            {
                v += change * l;
            }
            if (snapping)
            {
                v = new Vector3(Mathf.Round(v.x), Mathf.Round(v.y), Mathf.Round(v.z));
            }
            setter(v);
        }
    }

    /// <summary>
    /// Runs its items one after another. An Incremental sequence loops like Restart.
    /// </summary>
    public sealed class Sequence : Tween
    {
        private class Item
        {
            public float start;
            public Tween tween;
            public TweenCallback callback;
            public bool fired;
        }

        private readonly List<Item> items = new List<Item>();
        private int lastLoop = -1;

        internal Sequence()
        {
            ease = Ease.Linear;
            DOTween.Add(this);
        }

        internal Sequence Add(Tween t, TweenCallback cb, float length)
        {
            if (t != null)
            {
                DOTween.live.Remove(t);
            }
            items.Add(new Item { start = duration, tween = t, callback = cb });
            duration += length;
            return this;
        }

        protected override void Render(int l, float time)
        {
            if (l != lastLoop)
            {
                lastLoop = l;
                foreach (var it in items)
                {
                    it.fired = false;
                }
            }
            bool back = Backwards(l);
            float local = back ? duration - time : time;
            if (duration > 0f && ease != Ease.Linear)
            {
                local = duration * EaseManager.Evaluate(ease, local / duration);
            }
            // Started items not yet reached are rewound, last first, so the earliest start values win.
            for (int i = items.Count - 1; i >= 0; --i)
            {
                var it = items[i];
                if (it.tween != null && it.tween.started && local < it.start)
                {
                    it.tween.Goto(0f);
                }
            }
            foreach (var it in items)
            {
                if (it.tween != null)
                {
                    if (local >= it.start)
                    {
                        it.tween.Goto(Math.Min(local - it.start, it.tween.FullDuration));
                    }
                }
                else if (it.callback != null && !it.fired && (back ? local <= it.start : local >= it.start))
                {
                    it.fired = true;
                    it.callback();
                }
            }
        }
    }

    public static class DOTween
    {
        internal static readonly List<Tween> live = new List<Tween>();

        public static Sequence Sequence()
        {
            return new Sequence();
        }

        internal static void Add(Tween t)
        {
            live.Add(t);
        }

        // Called by DOTweenComponent each frame; tweens made by callbacks start next frame.
        internal static void Update(float dt)
        {
            foreach (var t in live.ToArray())
            {
                if (!t.complete)
                {
                    t.Step(dt);
                }
            }
            live.RemoveAll(t => t.complete);
        }
    }

    public static class TweenSettingsExtensions
    {
        public static Sequence Append(this Sequence s, Tween t)
        {
            return s.Add(t, null, t.FullDuration);
        }

        public static Sequence AppendInterval(this Sequence s, float interval)
        {
            return s.Add(null, null, interval);
        }

        public static Sequence AppendCallback(this Sequence s, TweenCallback callback)
        {
            return s.Add(null, callback, 0f);
        }

        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            t.ease = ease;
            return t;
        }

        public static T SetLoops<T>(this T t, int loops, LoopType loopType = LoopType.Restart) where T : Tween
        {
            t.loops = loops;
            t.loopType = loopType;
            return t;
        }
    }

    public static class ShortcutExtensions
    {
        private static Tweener Float(UnityEngine.Object target, Func<float> get, Action<float> set, float end, float duration)
        {
            return new Tweener(target, () => new Vector3(get(), 0f, 0f), v => set(v.x), new Vector3(end, 0f, 0f), duration);
        }

        private static Tweener Alpha(UnityEngine.Object target, Func<Color> get, Action<Color> set, float end, float duration)
        {
            return Float(target, () => get().a, a => { var c = get(); c.a = a; set(c); }, end, duration);
        }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return new Tweener(target, () => target.localScale, v => target.localScale = v, endValue, duration);
        }

        public static Tweener DOScale(this Transform target, float endValue, float duration)
        {
            return DOScale(target, new Vector3(endValue, endValue, endValue), duration);
        }

        // Tweens the outline's effectDistance.
        public static Tweener DOScale(this Outline target, Vector2 endValue, float duration)
        {
            return new Tweener(target, () => target.effectDistance, v => target.effectDistance = v, endValue, duration);
        }

        public static Tweener DOFade(this AudioSource target, float endValue, float duration)
        {
            return Float(target, () => target.volume, v => target.volume = v, endValue, duration);
        }

        public static Tweener DOFade(this CanvasGroup target, float endValue, float duration)
        {
            return Float(target, () => target.alpha, v => target.alpha = v, endValue, duration);
        }

        // Also the Image and Text overloads.
        public static Tweener DOFade(this Graphic target, float endValue, float duration)
        {
            return Alpha(target, () => target.color, c => target.color = c, endValue, duration);
        }

        public static Tweener DOFade(this Outline target, float endValue, float duration)
        {
            return Alpha(target, () => target.effectColor, c => target.effectColor = c, endValue, duration);
        }

        public static Tweener DOFade(this Material target, float endValue, float duration)
        {
            return Alpha(target, () => target.color, c => target.color = c, endValue, duration);
        }

        public static Tweener DOFade(this Material target, float endValue, string property, float duration)
        {
            return Alpha(target, () => target.GetColor(property), c => target.SetColor(property, c), endValue, duration);
        }

        public static Tweener DOAnchorPosX(this RectTransform target, float endValue, float duration, bool snapping = false)
        {
            var t = Float(target, () => target.anchoredPosition.x,
                x => target.anchoredPosition = new Vector2(x, target.anchoredPosition.y), endValue, duration);
            t.snapping = snapping;
            return t;
        }
    }

    /// <summary>
    /// Standard easing curves, f in [0, 1]. The Flash eases are approximated by Linear, InQuad,
    /// OutQuad and InOutQuad.
    /// </summary>
    internal static class EaseManager
    {
        private const float Pi = (float)Math.PI;
        private const float Back = 1.70158f;

        internal static float Evaluate(Ease e, float f)
        {
            switch (e)
            {
                case Ease.InSine: return 1f - Mathf.Cos(f * Pi / 2f);
                case Ease.OutSine: return Mathf.Sin(f * Pi / 2f);
                case Ease.InOutSine: return -(Mathf.Cos(Pi * f) - 1f) / 2f;
                case Ease.InQuad: case Ease.InFlash: return f * f;
                case Ease.OutQuad: case Ease.OutFlash: return 1f - (1f - f) * (1f - f);
                case Ease.InOutQuad: case Ease.InOutFlash: return InOut(f, 2);
                case Ease.InCubic: return f * f * f;
                case Ease.OutCubic: return 1f - Mathf.Pow(1f - f, 3f);
                case Ease.InOutCubic: return InOut(f, 3);
                case Ease.InQuart: return Mathf.Pow(f, 4f);
                case Ease.OutQuart: return 1f - Mathf.Pow(1f - f, 4f);
                case Ease.InOutQuart: return InOut(f, 4);
                case Ease.InQuint: return Mathf.Pow(f, 5f);
                case Ease.OutQuint: return 1f - Mathf.Pow(1f - f, 5f);
                case Ease.InOutQuint: return InOut(f, 5);
                case Ease.InExpo: return f <= 0f ? 0f : Mathf.Pow(2f, 10f * f - 10f);
                case Ease.OutExpo: return f >= 1f ? 1f : 1f - Mathf.Pow(2f, -10f * f);
                case Ease.InOutExpo:
                    if (f <= 0f || f >= 1f) return f <= 0f ? 0f : 1f;
                    return f < 0.5f ? Mathf.Pow(2f, 20f * f - 10f) / 2f : (2f - Mathf.Pow(2f, -20f * f + 10f)) / 2f;
                case Ease.InCirc: return 1f - Mathf.Sqrt(1f - f * f);
                case Ease.OutCirc: return Mathf.Sqrt(1f - (f - 1f) * (f - 1f));
                case Ease.InOutCirc:
                    return f < 0.5f ? (1f - Mathf.Sqrt(1f - 4f * f * f)) / 2f
                        : (Mathf.Sqrt(1f - (-2f * f + 2f) * (-2f * f + 2f)) + 1f) / 2f;
                case Ease.InElastic:
                    if (f <= 0f || f >= 1f) return f <= 0f ? 0f : 1f;
                    return -Mathf.Pow(2f, 10f * f - 10f) * Mathf.Sin((f * 10f - 10.75f) * 2f * Pi / 3f);
                case Ease.OutElastic:
                    if (f <= 0f || f >= 1f) return f <= 0f ? 0f : 1f;
                    return Mathf.Pow(2f, -10f * f) * Mathf.Sin((f * 10f - 0.75f) * 2f * Pi / 3f) + 1f;
                case Ease.InOutElastic:
                    if (f <= 0f || f >= 1f) return f <= 0f ? 0f : 1f;
                    float s = Mathf.Sin((20f * f - 11.125f) * 2f * Pi / 4.5f);
                    return f < 0.5f ? -(Mathf.Pow(2f, 20f * f - 10f) * s) / 2f : Mathf.Pow(2f, -20f * f + 10f) * s / 2f + 1f;
                case Ease.InBack: return (Back + 1f) * f * f * f - Back * f * f;
                case Ease.OutBack: return 1f + (Back + 1f) * Mathf.Pow(f - 1f, 3f) + Back * Mathf.Pow(f - 1f, 2f);
                case Ease.InOutBack:
                    const float c2 = Back * 1.525f;
                    return f < 0.5f ? (Mathf.Pow(2f * f, 2f) * ((c2 + 1f) * 2f * f - c2)) / 2f
                        : (Mathf.Pow(2f * f - 2f, 2f) * ((c2 + 1f) * (f * 2f - 2f) + c2) + 2f) / 2f;
                case Ease.InBounce: return 1f - OutBounce(1f - f);
                case Ease.OutBounce: return OutBounce(f);
                case Ease.InOutBounce: return f < 0.5f ? (1f - OutBounce(1f - 2f * f)) / 2f : (1f + OutBounce(2f * f - 1f)) / 2f;
                default: return f; // Linear, Flash
            }
        }

        private static float InOut(float f, int p)
        {
            return f < 0.5f ? Mathf.Pow(2f, p - 1) * Mathf.Pow(f, p) : 1f - Mathf.Pow(-2f * f + 2f, p) / 2f;
        }

        private static float OutBounce(float f)
        {
            const float n = 7.5625f, d = 2.75f;
            if (f < 1f / d) return n * f * f;
            if (f < 2f / d) { f -= 1.5f / d; return n * f * f + 0.75f; }
            if (f < 2.5f / d) { f -= 2.25f / d; return n * f * f + 0.9375f; }
            f -= 2.625f / d;
            return n * f * f + 0.984375f;
        }
    }
}

namespace DG.Tweening.Core
{
    /// <summary>
    /// Advances every live tween each frame by Time.deltaTime. Tweens made before it exists start once it does.
    /// </summary>
    public class DOTweenComponent : MonoBehaviour
    {
        private static DOTweenComponent instance;

        public static void Create()
        {
            if (instance != null)
            {
                return;
            }
            var go = new GameObject("[DOTween]");
            DontDestroyOnLoad(go);
            instance = go.AddComponent<DOTweenComponent>();
        }

        private void Update()
        {
            DOTween.Update(Time.deltaTime);
        }

        // The tweens die with their runner (e.g. when every object is destroyed).
        private void OnDestroy()
        {
            if (instance == this)
            {
                instance = null;
                DOTween.live.Clear();
            }
        }
    }
}
