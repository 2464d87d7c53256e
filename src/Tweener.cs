/*
 * Tween returns the end value for a non-positive duration, clamps the time into the duration, and
 * then applies the chosen curve to time as a fraction of the duration. Each InOut curve splits the
 * time into halves, and each half covers half the change. The elastic and bounce curves are built
 * from two shared helpers that compute an ease-out from 0; the In and InOut forms mirror that
 * out-curve in time.
 */
using UnityEngine;

// Easing curves. Tween(type, t, b, c, d): the value at time t of a move from b by c over d seconds.
// The two optional values are the overshoot (Back) or amplitude (Elastic), and the period (Elastic); 0 takes the usual default.
public static class Tweener
{
    public enum Type
    {
        None,
        QuadIn,
        QuadOut,
        QuadInOut,
        CubicIn,
        CubicOut,
        CubicInOut,
        SineIn,
        SineOut,
        SineInOut,
        ExpoIn,
        ExpoOut,
        ExpoInOut,
        BackIn,
        BackOut,
        BackInOut,
        ElasticIn,
        ElasticOut,
        ElasticInOut,
        BounceIn,
        BounceOut,
        BounceInOut
    }

    /// <summary>
    /// Used for the Back curves whenever the caller passes 0 for a.
    /// </summary>
    private const float c_defaultOvershoot = 1.70158f;

    public static float Tween(Type type, float t, float b, float c, float d, float a = 0f, float p = 0f)
    {
        // A duration of zero or less jumps straight to the end, which also avoids dividing by zero
        // below.
        if (d <= 0f)
        {
            return b + c;
        }
        // Times outside the duration hold at the ends, so t = -1 gives the start value.
        t = Mathf.Clamp(t, 0f, d);

        switch (type)
        {
            case Type.QuadIn:
                t /= d;
                return c * t * t + b;
            case Type.QuadOut:
                t /= d;
                return -c * t * (t - 2f) + b;
            case Type.QuadInOut:
                // Time is rescaled to the range 0..2. Example: d = 2, t = 1 gives t = 1, which
                // fails the test, becomes 0, and returns b + c/2, the midpoint.
                t /= d / 2f;
                if (t < 1f) return c / 2f * t * t + b;
                t--;
                return -c / 2f * (t * (t - 2f) - 1f) + b;

            case Type.CubicIn:
                t /= d;
                return c * t * t * t + b;
            case Type.CubicOut:
                t = t / d - 1f;
                return c * (t * t * t + 1f) + b;
            case Type.CubicInOut:
                t /= d / 2f;
                if (t < 1f) return c / 2f * t * t * t + b;
                t -= 2f;
                return c / 2f * (t * t * t + 2f) + b;

            case Type.SineIn:
                return -c * Mathf.Cos(t / d * (Mathf.PI / 2f)) + c + b;
            case Type.SineOut:
                return c * Mathf.Sin(t / d * (Mathf.PI / 2f)) + b;
            case Type.SineInOut:
                return -c / 2f * (Mathf.Cos(Mathf.PI * t / d) - 1f) + b;

            case Type.ExpoIn:
                // The formula gives about c/1024 at t = 0 rather than 0, so the start is returned
                // explicitly; ExpoOut and ExpoInOut pin their ends in the same way.
                return t == 0f ? b : c * Mathf.Pow(2f, 10f * (t / d - 1f)) + b;
            case Type.ExpoOut:
                return t == d ? b + c : c * (-Mathf.Pow(2f, -10f * t / d) + 1f) + b;
            case Type.ExpoInOut:
                if (t == 0f) return b;
                if (t == d) return b + c;
                t /= d / 2f;
                if (t < 1f) return c / 2f * Mathf.Pow(2f, 10f * (t - 1f)) + b;
                t--;
                return c / 2f * (-Mathf.Pow(2f, -10f * t) + 2f) + b;

            case Type.BackIn:
            {
                float s = a != 0f ? a : c_defaultOvershoot;
                t /= d;
                return c * t * t * ((s + 1f) * t - s) + b;
            }
            case Type.BackOut:
            {
                float s = a != 0f ? a : c_defaultOvershoot;
                t = t / d - 1f;
                return c * (t * t * ((s + 1f) * t + s) + 1f) + b;
            }
            case Type.BackInOut:
            {
                float s = (a != 0f ? a : c_defaultOvershoot) * 1.525f;
                t /= d / 2f;
                if (t < 1f) return c / 2f * (t * t * ((s + 1f) * t - s)) + b;
                t -= 2f;
                return c / 2f * (t * t * ((s + 1f) * t + s) + 2f) + b;
            }

            case Type.ElasticIn:
                // The mirror: the value at t is the end minus the out-curve evaluated at d - t.
                return b + c - Elastic(d - t, c, d, a, p, false);
            case Type.ElasticOut:
                return b + Elastic(t, c, d, a, p, false);
            case Type.ElasticInOut:
                // Each half runs the out-curve at double speed and uses half its height, taking
                // the longer InOut default period.
                if (t < d / 2f) return b + (c - Elastic(d - t * 2f, c, d, a, p, true)) / 2f;
                return b + c / 2f + Elastic(t * 2f - d, c, d, a, p, true) / 2f;

            case Type.BounceIn:
                // Mirrored BounceOut, built the same way as ElasticIn.
                return c - BounceOut(d - t, 0f, c, d) + b;
            case Type.BounceOut:
                return BounceOut(t, b, c, d);
            case Type.BounceInOut:
                if (t < d / 2f) return (c - BounceOut(d - t * 2f, 0f, c, d)) * 0.5f + b;
                return BounceOut(t * 2f - d, 0f, c, d) * 0.5f + c * 0.5f + b;

            case Type.None:
            default:
                // Linear; for example b = 0, c = 10, d = 2, t = 1 gives 5.
                return c * t / d + b;
        }
    }

    // Elastic ease-out from 0 by c: overshoots and settles with a decaying sine
    private static float Elastic(float t, float c, float d, float a, float p, bool inOut)
    {
        if (t <= 0f) return 0f;
        // The ends are pinned exactly, because the decaying sine never lands exactly on 0 or c.
        if (t >= d) return c;
        if (p == 0f) p = d * (inOut ? 0.45f : 0.3f);
        float s;
        // A zero amplitude, or one below |c|, is replaced by c with a phase of p/4; otherwise the
        // phase is asin(c/a) scaled to the period. In both cases the sine term equals -c at t = 0,
        // so the curve starts at 0.
        if (a == 0f || a < Mathf.Abs(c))
        {
            a = c;
            s = p / 4f;
        }
        else
        {
            s = p / (2f * Mathf.PI) * Mathf.Asin(c / a);
        }
        // The 2^(-10t/d) factor shrinks the oscillation toward c as t nears d.
        return a * Mathf.Pow(2f, -10f * t / d) * Mathf.Sin((t - s) * (2f * Mathf.PI) / p) + c;
    }

    private static float BounceOut(float t, float b, float c, float d)
    {
        // Four parabolic arcs split at 1, 2 and 2.5 over 2.75. Since 7.5625 = 2.75², the first arc
        // reaches c exactly at t = 1/2.75.
        t /= d;
        if (t < 1f / 2.75f)
        {
            return c * (7.5625f * t * t) + b;
        }
        if (t < 2f / 2.75f)
        {
            t -= 1.5f / 2.75f;
            return c * (7.5625f * t * t + 0.75f) + b;
        }
        if (t < 2.5f / 2.75f)
        {
            t -= 2.25f / 2.75f;
            return c * (7.5625f * t * t + 0.9375f) + b;
        }
        // Final arc: at t = 1 the shifted t is 0.125/2.75, and 7.5625 × t² = 0.015625, which added
        // to 0.984375 gives exactly c.
        t -= 2.625f / 2.75f;
        return c * (7.5625f * t * t + 0.984375f) + b;
    }
}
