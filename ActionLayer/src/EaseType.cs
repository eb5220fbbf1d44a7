using System;

/// <summary>
/// Easing of a ball's flight, used by ShootLine3D to sample the arc of a shot. percent runs from 0
/// to 1 over a flight of duration seconds; t = percent * duration.
/// </summary>
public static class EaseType
{
    // Gravity the initial-speed solver assumes; the callers pass the same value to
    // easeVariablyRetardedVerticalUpwardProjectile.
    public const float Gravity = 9.8f;

    /// <summary>
    /// Horizontal motion slowed by air drag proportional to speed (v' = drag * v, drag below zero
    /// slows it), with the start speed chosen so the ball reaches end after duration:
    /// x(t) = start + (end - start) * (1 - e^(drag*t)) / (1 - e^(drag*duration)).
    /// </summary>
    public static float easeWindDragMove(float start, float end, float percent, float duration, float drag)
    {
        double kd = (double)drag * duration;
        double f = kd == 0 ? percent : (1 - Math.Exp(kd * percent)) / (1 - Math.Exp(kd));
        // Written as a weighted sum so percent 0 gives start and percent 1 gives end exactly.
        return (float)((1 - f) * start + f * end);
    }

    /// <summary>
    /// The upward speed a ball needs to go from height start to height end in duration seconds
    /// under gravity: end = start + v0*d - g*d^2/2.
    /// </summary>
    public static float CalculateVariablyRetardedVerticalUpwardProjectileInitialSpeed(float start, float end, float duration, float gravity = Gravity)
    {
        return (float)(((double)end - start) / duration + 0.5 * gravity * duration);
    }

    /// <summary>
    /// Height of a ball thrown up at initialSpeed from start under gravity: start + v0*t - g*t^2/2.
    /// </summary>
    public static float easeVariablyRetardedVerticalUpwardProjectile(float start, float initialSpeed, float percent, float duration, float gravity)
    {
        double t = (double)percent * duration;
        return (float)(start + (initialSpeed - 0.5 * gravity * t) * t);
    }
}
