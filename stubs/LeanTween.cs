// A small working replacement for the LeanTween tweening library: move with an ease, driven by the stand-in's frame loop.
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Only two ease types here; LeanTween's own enum has many more.
/// </summary>
public enum LeanTweenType { linear, easeInOutElastic }

public class LTDescr
{
    LeanTweenType ease;

    public LTDescr setEase(LeanTweenType type)
    {
        ease = type;
        return this;
    }

    internal IEnumerator Move(Transform transform, Vector3 to, float seconds)
    {
        Vector3 from = transform.position;
        for (float elapsed = 0; elapsed < seconds; elapsed += Time.deltaTime)
        {
            float k = Curve(elapsed / seconds);
            transform.position = new Vector3(from.x + (to.x - from.x) * k, from.y + (to.y - from.y) * k, from.z + (to.z - from.z) * k);
            yield return null;
        }
        transform.position = to;
    }

    float Curve(float t)
    {
        if (ease == LeanTweenType.linear || t == 0) return t;
        float s = MathF.Sin((20 * t - 11.125f) * 2 * MathF.PI / 4.5f);
        return t < 0.5f ? -MathF.Pow(2, 20 * t - 10) * s / 2 : MathF.Pow(2, 10 - 20 * t) * s / 2 + 1;
    }
}

public static class LeanTween
{
    public static LTDescr move(GameObject gameObject, Vector3 to, float seconds)
    {
        var tween = new LTDescr();
        Engine.Run(null, tween.Move(gameObject.transform, to, seconds));
        return tween;
    }
}
