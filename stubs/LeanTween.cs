// Stand-in for the LeanTween tweening library (written from the scripts' calls, not the library's
// code): each tween runs over its time in the engine stand-in's frames, ends on its target, then
// calls its completion.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>What a tween changes.</summary>
public enum TweenAction { MOVE, ROTATE, ALPHA, CALLBACK }

public class LTDescr
{
    static int lastId;

    internal GameObject gameObject;
    internal float time, passed;
    // Sets the tweened value at a ratio of the way, 0 at the start and 1 on the target.
    internal Action<float> apply;
    internal Action onComplete;
    internal Func<float, float> ease = ratio => ratio;

    public int id { get; } = ++lastId;
    public TweenAction type { get; internal set; }

    public LTDescr setOnComplete(Action onComplete)
    {
        this.onComplete = onComplete;
        return this;
    }

    public LTDescr setEaseOutBounce()
    {
        ease = OutBounce;
        return this;
    }

    public LTDescr setEaseInBounce()
    {
        ease = ratio => 1 - OutBounce(1 - ratio);
        return this;
    }

    // Falls onto the end and bounces three times, each lower, before it settles there.
    static float OutBounce(float t)
    {
        const float k = 7.5625f, d = 2.75f;
        if (t < 1 / d)
            return k * t * t;
        if (t < 2 / d)
            return k * (t -= 1.5f / d) * t + 0.75f;
        if (t < 2.5f / d)
            return k * (t -= 2.25f / d) * t + 0.9375f;
        return k * (t -= 2.625f / d) * t + 0.984375f;
    }
}

public static class LeanTween
{
    static readonly List<LTDescr> tweens = new List<LTDescr>();

    public static LTDescr move(GameObject gameObject, Vector3 to, float time)
    {
        Transform transform = gameObject.transform;
        Vector3 from = transform.position;
        return Add(time, ratio => transform.position = Lerp(from, to, ratio), TweenAction.MOVE, gameObject);
    }

    public static LTDescr rotate(GameObject gameObject, Vector3 to, float time)
    {
        Transform transform = gameObject.transform;
        Vector3 from = transform.eulerAngles;
        return Add(time, ratio => transform.eulerAngles = Lerp(from, to, ratio), TweenAction.ROTATE, gameObject);
    }

    /// <summary>Tweens the alpha of the graphics on the RectTransform's object.</summary>
    public static LTDescr alpha(RectTransform rectTransform, float to, float time)
    {
        List<Graphic> graphics = rectTransform.gameObject.components.OfType<Graphic>().ToList();
        float from = graphics.Count > 0 ? graphics[0].alpha : 1;
        return Add(time, ratio => graphics.ForEach(g => g.alpha = Lerp(from, to, ratio)), TweenAction.ALPHA, rectTransform.gameObject);
    }

    public static LTDescr delayedCall(float delayTime, Action callback)
    {
        return Add(delayTime, ratio => { }, TweenAction.CALLBACK, null).setOnComplete(callback);
    }

    /// <summary>Drops the tween with this id without completing it.</summary>
    public static void cancel(int id) { tweens.RemoveAll(tween => tween.id == id); }

    /// <summary>The running tweens of the object.</summary>
    public static LTDescr[] descriptions(GameObject gameObject)
    {
        return tweens.Where(tween => tween.gameObject == gameObject).ToArray();
    }

    static LTDescr Add(float time, Action<float> apply, TweenAction type, GameObject gameObject)
    {
        LTDescr tween = new LTDescr { time = time, apply = apply, type = type, gameObject = gameObject };
        tweens.Add(tween);
        return tween;
    }

    static float Lerp(float from, float to, float ratio) { return ratio == 1 ? to : from + (to - from) * ratio; }

    static Vector3 Lerp(Vector3 from, Vector3 to, float ratio)
    {
        return new Vector3(Lerp(from.x, to.x, ratio), Lerp(from.y, to.y, ratio), Lerp(from.z, to.z, ratio));
    }

    // Run by the engine stand-in once a frame, after the scripts' Updates. A completion may start
    // tweens, which run from the next frame, or cancel the rest.
    internal static void Update()
    {
        foreach (LTDescr tween in tweens.ToList())
        {
            if (!tweens.Contains(tween))
                continue;
            tween.passed += Time.deltaTime;
            bool done = tween.passed >= tween.time;
            tween.apply(done ? 1 : tween.ease(tween.passed / tween.time));
            if (done)
            {
                tweens.Remove(tween);
                tween.onComplete?.Invoke();
            }
        }
    }
}
