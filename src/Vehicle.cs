using System;
using UnityEngine;

/// <summary>
/// A vehicle that travels a route node by node at speed units a second. Set starts a trip and
/// calls PathBegin; reaching the last node calls PathDone.
/// </summary>
public abstract class Vehicle : MonoBehaviour
{
    public delegate void EventHandler();

    public BezierPath path;
    public float speed = 5f;

    [NonSerialized] public bool available;
    [NonSerialized] public bool IsGoingBack;
    [NonSerialized] public bool IsPathReversed;
    /// <summary>
    /// The time (Time.time) the vehicle is due back; until then a summoned trip waits. -1: now.
    /// </summary>
    [NonSerialized] public float ReturnTime = -1;

    protected Collider collider;
    protected EventHandler onReturn;

    private EventHandler returnCallback;
    private Transform[] route;
    private int next;

    public bool wiggling { get; private set; }
    public bool tilting { get; private set; }

    public virtual bool unlocked
    {
        get { return true; }
    }

    protected virtual void Awake()
    {
        collider = GetComponent<Collider>();
    }

    protected virtual void Start()
    {
    }

    protected virtual void OnDisable()
    {
    }

    public void Set(Transform[] _nodes)
    {
        route = _nodes;
        next = 0;
        available = false;
        collider.enabled = false;
        PathBegin();
    }

    protected virtual void PathBegin()
    {
    }

    protected virtual void PathDone()
    {
    }

    void Update()
    {
        if (route == null || Time.time < ReturnTime)
            return;

        Vector3 target = route[next].position;
        transform.position = Vector3.MoveTowards(transform.position, target, speed * Time.deltaTime);
        if ((target - transform.position).sqrMagnitude > 0 || ++next < route.Length)
            return;

        route = null;
        PathDone();
    }

    /// <summary>
    /// Brings the vehicle back along path after _delay seconds; _onReturn runs once, on its
    /// return.
    /// </summary>
    public void Summon(EventHandler _onReturn, float _delay)
    {
        returnCallback = _onReturn;
        onReturn -= onReturnOnce;
        onReturn += onReturnOnce;
        IsGoingBack = true;
        ReturnTime = Time.time + _delay;
        Set(path.nodes);
    }

    protected void onReturnOnce()
    {
        onReturn -= onReturnOnce;
        EventHandler callback = returnCallback;
        returnCallback = null;
        if (callback != null)
            callback();
    }

    public virtual void OnReturn()
    {
        IsGoingBack = false;
        if (onReturn != null)
            onReturn();
    }

    public void ToggleWiggle(bool _on)
    {
        wiggling = _on;
    }

    public void ToggleTilt(bool _on)
    {
        tilting = _on;
    }
}
