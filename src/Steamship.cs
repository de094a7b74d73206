using System;
using UnityEngine;
using Pathfinding;
using Mimenia.SDK.Entities;
using Mimenia.SDK;
using Mimenia.SDK.Tools;

public class Steamship : Vehicle, IEntityView, IClickable, UnityEngine.EventSystems.IEventSystemHandler
{
    public static Steamship instance;
    [SerializeField] protected BezierPath pathFirst;
    [SerializeField] private BezierPath pathLocked;
    [SerializeField] private Animator animator;

    private EntityPort port;
    public GameObject RewardBox;

    public float defaultSpeed = 5f;
    public float speedUpSpeed = 10f;
    
    protected virtual EntityPort Port
    {
        get { return port; }
        set { port = value; }
    }

    void InitBoxes()
    {        
        EntityPort port = Player.Current.Entities.GetEntity<EntityPort>();
        // Reads the port from the player's entities rather than the Port field, and shows the
        // reward box only when the arrival time has passed, everything is completed and the reward
        // is not yet collected.
        RewardBox.SetActive(port.NextArriveTime <= Clocks.time && port.IsAllCompleted() && !port.IsCollected);
    }

    public override bool unlocked
    {
        get { return Port.IsAvailible; }
    }

    protected override void Awake()
    {
        base.Awake();
        instance = this;
    }

    protected override void Start()
    {

    }

    public void Init(EntityBase _base, EntityData _data)
    {
        if (_base == null)
            return;

        Port = _base as EntityPort;
        // If the player is not loaded yet, setup waits for the load event; the handler
        // unsubscribes itself, so it runs once either way.
        if (!Player.Current.Loaded)
            Player.OnAfterLoaded += PlayerOnOnAfterLoaded;
        else PlayerOnOnAfterLoaded(Player.Current, true);
    }

    protected void OnDestroy()
    {
        Port = null;
        Player.OnAfterLoaded -= PlayerOnOnAfterLoaded;
    }

    void PlayerOnOnAfterLoaded(Player player, bool b)
    {
        Player.OnAfterLoaded -= PlayerOnOnAfterLoaded;
        Port.OnRewardTaken += InitBoxes;

        // Three placements: unlocked but on cooldown parks at the end of the locked path, locked
        // starts at the beginning of the locked path and follows it, otherwise the ship sits at
        // the start of the current path.
        if (unlocked && Port.Cooldown > 0)
        {
            transform.position = pathLocked[pathLocked.count - 1];
        }
        else if (!unlocked)
        {
            transform.position = pathLocked[0];
            Set(pathLocked.nodes);
            return;
        }
        else
        {
            transform.position = path[0];
        }
    }

    public void StartShip()
    {
        transform.position = pathFirst[0];
        Set(pathFirst.nodes);
        StartCoroutine(ShowShip());
    }

    

    System.Collections.IEnumerator ShowShip()
    {
        // The camera zooms and follows only after a two-second delay, once the ship is already
        // moving on the first path.
        yield return new WaitForSeconds(2f);
        GameCamera.instance.Zoom(GameCamera.ZoomLevel.MID);
        GameCamera.instance.Follow(transform);
    }

    public void OnTap()
    {
        // Taps do nothing unless the active player is the current one, a port is set, and the ship
        // is both available and unlocked.
        if (!Player.Active.IsCurrent() || Port == null)
            return;

        if (!available || !unlocked)
            return;

        Port.OnSelect(true);
    }

    protected override void PathBegin()
    {
        ToggleWiggle(false);
        ToggleTilt(false);

        // A zero crossfade duration switches the animator state immediately.
        animator.CrossFade("On", 0);
        
        base.PathBegin();
        InitBoxes();
    }


    protected override void PathDone()
    {
        if (instance == null)
            return;

        animator.CrossFade("Off", 0);
        speed = defaultSpeed; 
        ToggleWiggle(true);

        // The ship counts as arrived only within about 0.22 units of the last node; for example,
        // 0.2 units away gives 0.04, below 0.05.
        available = (path.nodes[path.nodes.Length - 1].transform.position - transform.position).sqrMagnitude < 0.05f;
                
        if (!available)
        {
            // When the ship has not arrived, the direction flags are cleared and the collider
            // stays as it was.
            IsGoingBack = false;
            IsPathReversed = false;
            return;
        }

        OnReturn();
        collider.enabled = true;
    }



    public override void OnReturn()
    {
        base.OnReturn();
        InitBoxes();
    }

    public void SpeedUp(EventHandler onReturn = null)
    {
        speed = speedUpSpeed;
        // Moves the ship to the first node at boost speed; PathDone later restores the default
        // speed.
        gameObject.transform.position = path.nodes[0].position;
        Summon(onReturn, 0);
        ReturnTime = -1;
    }

    protected override void OnDisable()
    {
        if (Port != null)
            Port.OnRewardTaken -= InitBoxes;
        onReturn -= onReturnOnce;
    }

}
