// Replacement for the DOTween animation library (DG.Tweening): DOMove, DOMoveY, DOScale, DOColor,
// OnComplete and SetDelay. A tween reads its start value when it starts (after its delay), moves
// linearly to the end value over its duration in frame time, then calls OnComplete once. A tween
// whose target is destroyed stops without a word.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public class Tweener
    {
        internal static readonly List<Tweener> running = new List<Tweener>();
        readonly Component target;
        readonly Func<float[]> read;
        readonly Action<float[]> write;
        readonly float[] to;
        readonly float duration;
        float[] from;
        double elapsed;
        float delay;
        TweenCallback onComplete;

        internal Tweener(Component target, float duration, float[] to, Func<float[]> read, Action<float[]> write)
        {
            this.target = target;
            this.duration = duration;
            this.to = to;
            this.read = read;
            this.write = write;
            running.Add(this);
        }

        public Tweener OnComplete(TweenCallback action)
        {
            onComplete = action;
            return this;
        }

        public Tweener SetDelay(float delay)
        {
            this.delay = delay;
            return this;
        }

        internal static void TickAll(float deltaTime)
        {
            foreach (Tweener tween in running.ToList())
                if (tween.target.destroyed || tween.Tick(deltaTime))
                    running.Remove(tween);
        }

        /// <summary>True once the tween has ended.</summary>
        bool Tick(float deltaTime)
        {
            elapsed += deltaTime;
            if (elapsed < delay - 1e-6) return false;
            if (from == null) from = read();
            // The value moves linearly; DOTween's default ease is OutQuad, which moves faster at
            // the start.
            double progress = duration <= 0 ? 1 : Math.Min(1, (elapsed - delay) / duration);
            if (progress > 1 - 1e-6) progress = 1;
            write(from.Select((start, i) => (float)(start + (to[i] - start) * progress)).ToArray());
            if (progress < 1) return false;
            running.Remove(this);
            onComplete?.Invoke();
            return true;
        }
    }

    public static class ShortcutExtensions
    {
        /// <summary>
        /// snapping is ignored here; in DOTween, true rounds the tweened values to whole numbers.
        /// </summary>
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false) =>
            new Tweener(target, duration, new[] { endValue.x, endValue.y, endValue.z },
                () => new[] { target.position.x, target.position.y, target.position.z },
                v => target.position = new Vector3(v[0], v[1], v[2]));

        public static Tweener DOMoveY(this Transform target, float endValue, float duration, bool snapping = false) =>
            new Tweener(target, duration, new[] { endValue }, () => new[] { target.position.y },
                v => target.position = new Vector3(target.position.x, v[0], target.position.z));

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration) =>
            new Tweener(target, duration, new[] { endValue.x, endValue.y, endValue.z },
                () => new[] { target.localScale.x, target.localScale.y, target.localScale.z },
                v => target.localScale = new Vector3(v[0], v[1], v[2]));

        public static Tweener DOScale(this Transform target, float endValue, float duration) =>
            target.DOScale(new Vector3(endValue, endValue, endValue), duration);

        public static Tweener DOColor(this SpriteRenderer target, Color endValue, float duration) =>
            new Tweener(target, duration, new[] { endValue.r, endValue.g, endValue.b, endValue.a },
                () => new[] { target.color.r, target.color.g, target.color.b, target.color.a },
                v => target.color = new Color(v[0], v[1], v[2], v[3]));
    }
}
