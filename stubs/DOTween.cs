// Stand-in for the DOTween tweening asset (not the asset): sequences and a scale shake that run on
// the host's frame loop, with only the members that src/ calls.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace DG.Tweening
{
    public abstract class Tween
    {
        internal object target;
        internal float duration, elapsed;
        internal int loops = 1;
        internal abstract void Apply(float t);
        internal virtual bool Targets(object o) => ReferenceEquals(target, o);
        /// A tween whose target is destroyed is dropped, as DOTween's safe mode does.
        internal virtual bool TargetDestroyed => target is Object o && o == null;

        /// Advances by dt; false once the last loop has ended.
        internal bool Advance(float dt)
        {
            elapsed += dt;
            if (duration > 0 && elapsed >= duration)
            {
                Apply(1f);
                if (loops > 0 && --loops == 0) return false;
                elapsed -= duration;
            }
            Apply(duration > 0 ? elapsed / duration : 1f);
            return true;
        }
    }

    public class Tweener : Tween
    {
        internal System.Action<float> apply;
        internal override void Apply(float t) => apply(t);
    }

    public class Sequence : Tween
    {
        readonly List<Tween> parts = new List<Tween>();
        public Sequence Append(Tween t)
        {
            DOTween.active.Remove(t);
            parts.Add(t);
            duration += t.duration;
            return this;
        }
        public Sequence SetLoops(int loops) { this.loops = loops; return this; }
        internal override bool Targets(object o) => parts.Any(p => p.Targets(o));
        internal override bool TargetDestroyed => parts.Any(p => p.TargetDestroyed);
        internal override void Apply(float t)
        {
            float at = t * duration;
            foreach (Tween p in parts)
            {
                p.Apply(Mathf.Clamp01(p.duration > 0 ? at / p.duration : 1f));
                at -= p.duration;
                if (at < 0) break;
            }
        }
    }

    public static class DOTween
    {
        internal static readonly List<Tween> active = new List<Tween>();
        static bool hooked;

        internal static T Add<T>(T t) where T : Tween
        {
            if (!hooked) { hooked = true; Host.Tick += dt => { foreach (Tween tw in active.ToList()) if (tw.TargetDestroyed || !tw.Advance(dt)) active.Remove(tw); }; }
            active.Add(t);
            return t;
        }
        public static Sequence Sequence() => Add(new Sequence());
        public static bool IsTweening(object target) => active.Any(t => t.Targets(target));
    }

    public static class ShortcutExtensions
    {
        /// Shakes the scale around its value at the start, strength fading to none, then puts it back.
        public static Tweener DOShakeScale(this Transform t, float duration, float strength)
        {
            Vector3 start = t.localScale;
            return DOTween.Add(new Tweener
            {
                target = t, duration = duration,
                apply = p => t.localScale = p >= 1f ? start : start + new Vector3(Random.Range(-1f, 1f), Random.Range(-1f, 1f), Random.Range(-1f, 1f)) * strength * (1f - p)
            });
        }
    }
}
