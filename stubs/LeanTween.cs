// Stand-in for the LeanTween tweening asset (not the asset): a value tween with an update callback
// and the in-out-back ease, run on the host's frame loop.
using System;
using UnityEngine;

public class LTDescr
{
    internal float from, to, time, elapsed;
    internal Action<float> onUpdate;
    internal Func<float, float> ease = t => t;

    public LTDescr setOnUpdate(Action<float> onUpdate) { this.onUpdate = onUpdate; return this; }

    public LTDescr setEaseInOutBack()
    {
        const float s = 1.70158f * 1.525f;
        ease = t => t < 0.5f ? 2 * t * 2 * t * ((s + 1) * 2 * t - s) / 2 : ((2 * t - 2) * (2 * t - 2) * ((s + 1) * (2 * t - 2) + s) + 2) / 2;
        return this;
    }
}

public static class LeanTween
{
    public static LTDescr value(float from, float to, float time)
    {
        var d = new LTDescr { from = from, to = to, time = time };
        Action<float> tick = null;
        tick = dt =>
        {
            d.elapsed += dt;
            float t = Mathf.Clamp01(time > 0 ? d.elapsed / time : 1f);
            d.onUpdate?.Invoke(from + (to - from) * d.ease(t));
            if (t >= 1f) Host.Tick -= tick;
        };
        Host.Tick += tick;
        return d;
    }
}
