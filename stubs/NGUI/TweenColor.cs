// Stand-in for NGUI's TweenColor: tweens its colour to a target over a duration, then runs onFinished.
using System.Collections.Generic;
using UnityEngine;

public class TweenColor : MonoBehaviour
{
    public List<EventDelegate> onFinished = new List<EventDelegate>();
    public Color value = Color.white;

    Color from;
    Color to;
    float duration;
    float elapsed = -1;

    /// <summary>Starts a tween on the object's TweenColor (added when missing) from its current colour.</summary>
    public static TweenColor Begin(GameObject go, float duration, Color color)
    {
        TweenColor tween = go.GetComponent<TweenColor>();
        if (!tween)
        {
            tween = go.AddComponent<TweenColor>();
        }
        tween.from = tween.value;
        tween.to = color;
        tween.duration = duration;
        tween.elapsed = 0;
        return tween;
    }

    void Update()
    {
        if (elapsed < 0)
        {
            return;
        }
        elapsed += UnityEngine.Time.deltaTime;
        float t = duration > 0 ? System.Math.Min(1, elapsed / duration) : 1;
        value = Color.Lerp(from, to, t);
        if (t >= 1)
        {
            elapsed = -1;
            EventDelegate.Execute(onFinished);
        }
    }
}
