// Stand-in for the DOTween plug-in (not the real library): tweens and sequences, played once with
// DOTween's default eases, driven each frame by DOTweenComponent, with only the members the project calls.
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
    /// A tween plays once, from the frame after it is made, once DOTweenComponent runs. Its position is
    /// a time in [0, duration]; Render applies the value at that time.
    /// </summary>
    public abstract class Tween
    {
        internal float duration;
        internal bool started, complete;
        internal float elapsed;

        protected abstract void Render(float time);

        // Top-level update: a step past the end renders the end, so callbacks are not skipped.
        internal void Step(float dt)
        {
            started = true;
            if (duration <= 0f)
            {
                Render(0f);
                complete = true;
                return;
            }
            elapsed += dt;
            if (elapsed >= duration)
            {
                Render(duration);
                complete = true;
            }
            else
            {
                Render(elapsed);
            }
        }

        // Nested update (inside a sequence): jump to a time in [0, duration].
        internal void Goto(float t)
        {
            started = true;
            Render(t);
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

        protected override void Render(float time)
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
            Vector3 change = endValue - startValue;
            Vector3 v = startValue + change * EaseManager.Evaluate(Ease.OutQuad, f);
            if (snapping)
            {
                v = new Vector3(Mathf.Round(v.x), Mathf.Round(v.y), Mathf.Round(v.z));
            }
            setter(v);
        }
    }

    /// <summary>
    /// Runs its items one after another, its time running linearly.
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

        internal Sequence()
        {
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

        protected override void Render(float time)
        {
            // Started items not yet reached are rewound, last first, so the earliest start values win.
            for (int i = items.Count - 1; i >= 0; --i)
            {
                var it = items[i];
                if (it.tween != null && it.tween.started && time < it.start)
                {
                    it.tween.Goto(0f);
                }
            }
            foreach (var it in items)
            {
                if (it.tween != null)
                {
                    if (time >= it.start)
                    {
                        it.tween.Goto(Math.Min(time - it.start, it.tween.duration));
                    }
                }
                else if (it.callback != null && !it.fired && time >= it.start)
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
            return s.Add(t, null, t.duration);
        }

        public static Sequence AppendInterval(this Sequence s, float interval)
        {
            return s.Add(null, null, interval);
        }

        public static Sequence AppendCallback(this Sequence s, TweenCallback callback)
        {
            return s.Add(null, callback, 0f);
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
    /// DOTween's two default eases, f in [0, 1]: OutQuad, a tweener's, and Linear, a sequence's (f as it is).
    /// </summary>
    internal static class EaseManager
    {
        internal static float Evaluate(Ease e, float f)
        {
            switch (e)
            {
                case Ease.OutQuad: return 1f - (1f - f) * (1f - f);
                default: return f; // Linear
            }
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
