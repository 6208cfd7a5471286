// Stand-in for DOTween (DG.Tweening): the Transform shortcuts that src/ calls. Each moves its value
// over the given seconds on the engine's frames and ends exactly on its end value.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        static readonly List<Func<bool>> tweens = new List<Func<bool>>();

        static ShortcutExtensions() { Engine.OnFrame += () => tweens.RemoveAll(step => !step()); }

        /// <summary>Calls set with the share of the duration gone, each frame, until it reaches 1.</summary>
        static void Run(float duration, Action<float> set)
        {
            float elapsed = 0;
            tweens.Add(() =>
            {
                elapsed += Time.deltaTime;
                set(elapsed >= duration ? 1 : elapsed / duration);
                return elapsed < duration;
            });
        }

        static float Lerp(float from, float to, float k) => k < 1 ? from + (to - from) * k : to;
        static Vector3 Lerp(Vector3 from, Vector3 to, float k) => new Vector3(Lerp(from.x, to.x, k), Lerp(from.y, to.y, k), Lerp(from.z, to.z, k));

        public static void DOScale(this Transform target, Vector3 end, float duration)
        {
            var start = target.localScale;
            Run(duration, k => target.localScale = Lerp(start, end, k));
        }

        public static void DOMove(this Transform target, Vector3 end, float duration)
        {
            var start = target.position;
            Run(duration, k => target.position = Lerp(start, end, k));
        }

        public static void DOMoveX(this Transform target, float end, float duration)
        {
            var start = target.position.x;
            Run(duration, k => { var p = target.position; p.x = Lerp(start, end, k); target.position = p; });
        }

        public static void DOMoveY(this Transform target, float end, float duration)
        {
            var start = target.position.y;
            Run(duration, k => { var p = target.position; p.y = Lerp(start, end, k); target.position = p; });
        }

        /// <summary>Shakes the scale by punch, vibrato half-waves that die out, back to the start scale.</summary>
        public static void DOPunchScale(this Transform target, Vector3 punch, float duration, int vibrato, float elasticity)
        {
            var start = target.localScale;
            Run(duration, k => target.localScale = k < 1 ? start + punch * ((float)Math.Sin(k * vibrato * Math.PI) * (1 - k)) : start);
        }
    }
}
