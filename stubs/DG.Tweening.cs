// Plain stand-in for the DOTween tween library, written from the project's calls.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum Ease { OutQuad, OutExpo }

    public abstract class Tween
    {
        // Fields
        internal float delay;
        internal bool unscaled;
        internal Ease ease = Ease.OutQuad;
        internal TweenCallback onComplete;
        private readonly UnityEngine.Object _target;
        private readonly float _duration;
        private readonly Func<Action<float>> _begin;
        private Action<float> _apply;
        private float _elapsed;
        private bool _killed;

        // Constructor
        internal Tween(UnityEngine.Object target, float duration, Func<Action<float>> begin)
        {
            this._target = target;
            this._duration = duration;
            this._begin = begin;
            TweenManager.Add(this);
        }

        // Methods
        public void Kill()
        {
            // Kill here takes no complete flag, unlike DOTween's Kill(bool complete), so a killed
            // tween never jumps to its end or runs onComplete. It leaves the list at the next
            // update.
            this._killed = true;
        }

        // Returns true when the tween is done (completed, killed or its target destroyed).
        internal bool Step(float delta)
        {
            if (this._killed || this._target == null)
            {
                return true;
            }
            this._elapsed += delta;
            float t = this._elapsed - this.delay;
            if (t < 0f)
            {
                return false;
            }
            if (this._apply == null)
            {
                this._apply = this._begin();
            }
            float p = this._duration <= 0f || t >= this._duration ? 1f : t / this._duration;
            this._apply(this.ease == Ease.OutExpo ? (p >= 1f ? 1f : 1f - (float)Math.Pow(2, -10 * p)) : p * (2f - p));
            if (p < 1f)
            {
                return false;
            }
            if (this.onComplete != null)
            {
                this.onComplete();
            }
            return true;
        }
    }

    public sealed class Tweener : Tween
    {
        internal Tweener(UnityEngine.Object target, float duration, Func<Action<float>> begin) : base(target, duration, begin)
        {
        }
    }

    internal static class TweenManager
    {
        private static readonly List<Tween> _tweens = new List<Tween>();

        internal static void Add(Tween tween)
        {
            _tweens.Add(tween);
        }

        internal static void Update(float scaledDelta, float unscaledDelta)
        {
            foreach (Tween tween in _tweens.ToArray())
            {
                if (tween.Step(tween.unscaled ? unscaledDelta : scaledDelta))
                {
                    _tweens.Remove(tween);
                }
            }
        }

        internal static void KillAll()
        {
            _tweens.Clear();
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween
        {
            t.unscaled = isIndependentUpdate;
            return t;
        }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }

        public static T SetDelay<T>(this T t, float delay) where T : Tween
        {
            t.delay = delay;
            return t;
        }

        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            t.ease = ease;
            return t;
        }
    }

    public static class ShortcutExtensions
    {
        private static float _Lerp(float a, float b, float p)
        {
            return a + (b - a) * p;
        }

        private static Vector3 _Lerp(Vector3 a, Vector3 b, float p)
        {
            return new Vector3(_Lerp(a.x, b.x, p), _Lerp(a.y, b.y, p), _Lerp(a.z, b.z, p));
        }

        public static Tweener DOAnchorPos(this RectTransform target, Vector2 endValue, float duration, bool snapping = false)
        {
            return new Tweener(target, duration, () =>
            {
                Vector2 s = target.anchoredPosition;
                return p =>
                {
                    Vector2 v = new Vector2(_Lerp(s.x, endValue.x, p), _Lerp(s.y, endValue.y, p));
                    target.anchoredPosition = snapping ? new Vector2((float)Math.Round(v.x), (float)Math.Round(v.y)) : v;
                };
            });
        }

        public static Tweener DOFade(this CanvasGroup target, float endValue, float duration)
        {
            return _Float(target, endValue, duration, () => target.alpha, a => target.alpha = a);
        }

        public static Tweener DOFade(this Image target, float endValue, float duration)
        {
            return _Float(target, endValue, duration, () => target.color.a, a => target.color = new Color { a = a });
        }

        public static Tweener DOFade(this SpriteRenderer target, float endValue, float duration)
        {
            return _Float(target, endValue, duration, () => target.color.a, a => target.color = new Color { a = a });
        }

        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration)
        {
            return new Tweener(target, duration, () =>
            {
                Vector3 s = target.position;
                return p => target.position = _Lerp(s, endValue, p);
            });
        }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return new Tweener(target, duration, () =>
            {
                Vector3 s = target.localScale;
                return p => target.localScale = _Lerp(s, endValue, p);
            });
        }

        public static Tweener DOScaleY(this Transform target, float endValue, float duration)
        {
            return _Float(target, endValue, duration, () => target.localScale.y, y => target.localScale = new Vector3(target.localScale.x, y, target.localScale.z));
        }

        // Moves one float from its value when the tween begins (after its delay) to endValue.
        private static Tweener _Float(UnityEngine.Object target, float endValue, float duration, Func<float> get, Action<float> set)
        {
            return new Tweener(target, duration, () =>
            {
                float s = get();
                return p => set(_Lerp(s, endValue, p));
            });
        }
    }
}
