/*
 * Tweens a float linearly. After Set and then PlayForward or PlayReverse, each Update moves value
 * toward to or from, reports it through onChange, and calls onFinished on reaching that bound.
 */
using System;
using UnityEngine;
using Mimenia.SDK;

/// <summary>
/// Moves value linearly between from and to each frame; the forward and reverse rates are
/// whole spans a second.
/// </summary>
public class FloatLinearTweener : MonoBehaviour
{
    public float value;

    private float from;
    private float to;
    private float forwardRate;
    private float reverseRate;
    private Action<float> onChange;
    private Action onFinished;
    private int direction;

    public void Set(float _value, float _from, float _to, float _forwardRate, float _reverseRate, Action<float> _onChange, Action _onFinished)
    {
        value = _value;
        from = _from;
        to = _to;
        forwardRate = _forwardRate;
        reverseRate = _reverseRate;
        onChange = _onChange;
        onFinished = _onFinished;
    }

    public void ResetToBeginning()
    {
        direction = 0;
        Change(from);
    }

    public void PlayForward()
    {
        direction = 1;
    }

    public void PlayReverse()
    {
        direction = -1;
    }

    void Update()
    {
        if (direction == 0)
            return;

        // A rate of 1 covers the whole span in one second. With from 0, to 10, forwardRate 2 and a
        // 0.02 s frame, value rises 0.4 a frame and reaches 10 in 25 frames.
        float step = (to - from) * Time.deltaTime;
        Change(direction > 0 ? Math.Min(to, value + step * forwardRate) : Math.Max(from, value - step * reverseRate));
        // Min and Max clamp to the exact bound, so this equality test does hit it and the tween
        // stops.
        if (value == (direction > 0 ? to : from))
        {
            direction = 0;
            onFinished.Execute();
        }
    }

    void Change(float _value)
    {
        value = _value;
        onChange.Execute(_value);
    }
}
