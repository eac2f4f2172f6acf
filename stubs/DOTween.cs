// Small working replacement for the DOTween tween library (DG.Tweening), with the calls the game
// makes: after its delay a tween takes its start value, moves it to the end value over its
// duration on the engine's frames, then calls its OnComplete.
using System;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public class Tweener
    {
        readonly float created = Engine.time;
        float delay;
        Action onComplete;

        internal Tweener(UnityEngine.Object target, float duration, Func<Action<float>> begin)
        {
            Action<float> apply = null;
            Engine.tickers.Add(() =>
            {
                float elapsed = Engine.time - created - delay;
                if (target == null) return true;
                if (elapsed < 0) return false;
                apply ??= begin();
                apply(duration > 0 ? Math.Min(1, elapsed / duration) : 1);
                if (elapsed < duration) return false;
                onComplete?.Invoke();
                return true;
            });
        }

        public Tweener SetDelay(float delay) { this.delay = delay; return this; }
        public Tweener OnComplete(Action action) { onComplete = action; return this; }
    }

    public static class ShortcutExtensions
    {
        static float Lerp(float from, float to, float t) => from + (to - from) * t;

        public static Tweener DOFade(this CanvasGroup target, float endValue, float duration) =>
            new Tweener(target, duration, () => { float from = target.alpha; return t => target.alpha = Lerp(from, endValue, t); });

        public static Tweener DOFillAmount(this Image target, float endValue, float duration) =>
            new Tweener(target, duration, () => { float from = target.fillAmount; return t => target.fillAmount = Lerp(from, endValue, t); });

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration) =>
            new Tweener(target, duration, () =>
            {
                var from = target.localScale;
                return t => target.localScale = new Vector3(Lerp(from.x, endValue.x, t), Lerp(from.y, endValue.y, t), Lerp(from.z, endValue.z, t));
            });
    }
}
