// Stand-in for NGUI's tweens (UITweener, TweenPosition, TweenScale, TweenRotation): not NGUI.
// An enabled tween plays from `from` to `to` over `duration` after `delay`, on real time; a
// one-shot tween that reaches its end stops there, disables itself and runs its finished
// callbacks; PingPong goes back and forth.
using System;
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public enum Method { Linear, BounceIn }

    public enum Style { Once, PingPong }

    public Method method = Method.Linear;
    public Style style = Style.Once;
    public float duration = 1f;
    public float delay;
    public bool steeperCurves;

    readonly List<Action> onFinished = new List<Action>();
    double factor, waited;
    int direction = 1;

    public void AddOnFinished(Action callback) => onFinished.Add(callback);

    public void PlayForward() => Play(1);

    public void PlayReverse() => Play(-1);

    void Play(int toward)
    {
        direction = toward;
        if (enabled) Restart(); else enabled = true;
    }

    /// <summary>A tween enabled again after it reached its end plays once more.</summary>
    void OnEnable() => Restart();

    void Restart()
    {
        if (style == Style.Once && (direction > 0 ? factor >= 1 : factor <= 0))
        {
            factor = direction > 0 ? 0 : 1;
            waited = 0;
        }
    }

    void Update()
    {
        if (waited < delay - 1e-6)
        {
            waited += Time.unscaledDeltaTime;
            return;
        }
        factor += duration > 0 ? direction * Time.unscaledDeltaTime / duration : direction;
        if (factor >= 1 - 1e-6 || factor <= 1e-6)
        {
            factor = factor > 0.5 ? 1 : 0;
            if (style == Style.PingPong) direction = -direction;
            else
            {
                Sample();
                enabled = false;
                foreach (var callback in onFinished.ToArray()) callback();
                return;
            }
        }
        Sample();
    }

    void Sample()
    {
        float t = (float)factor;
        if (method == Method.BounceIn) t = 1f - BounceOut(1f - t);
        OnUpdate(t);
    }

    static float BounceOut(float t)
    {
        if (t < 1f / 2.75f) return 7.5625f * t * t;
        if (t < 2f / 2.75f) return 7.5625f * (t -= 1.5f / 2.75f) * t + 0.75f;
        if (t < 2.5f / 2.75f) return 7.5625f * (t -= 2.25f / 2.75f) * t + 0.9375f;
        return 7.5625f * (t -= 2.625f / 2.75f) * t + 0.984375f;
    }

    protected abstract void OnUpdate(float t);

    public override string ToString() => GetType().Name + " enabled " + enabled;
}

public class TweenPosition : UITweener
{
    public Vector3 from, to;

    protected override void OnUpdate(float t) => transform.localPosition = Vector3.Lerp(from, to, t);
}

public class TweenScale : UITweener
{
    public Vector3 from = Vector3.one, to = Vector3.one;

    protected override void OnUpdate(float t) => transform.localScale = Vector3.Lerp(from, to, t);
}

public class TweenRotation : UITweener
{
    public Vector3 from, to;

    protected override void OnUpdate(float t) => transform.localRotation = Quaternion.Euler(Vector3.Lerp(from, to, t));
}
