using System;
using System.Collections.Generic;
using Mimenia.SDK;
using Mimenia.SDK.Entities;
using Mimenia.SDK.Tools;

/// <summary>
/// The steamship's port: its boat requests and the reward for completing them.
/// </summary>
public class EntityPort : EntityBase
{
    public bool IsAvailible;
    public long NextArriveTime;
    public bool IsCollected;
    public List<EntityRailway.Request> Requests = new List<EntityRailway.Request>();

    public event Action OnRewardTaken;

    /// <summary>
    /// Seconds until the next arrival, 0 once it is due.
    /// </summary>
    public long Cooldown
    {
        get { return Math.Max(0, NextArriveTime - Clocks.time); }
    }

    public bool IsAllCompleted()
    {
        return Requests.TrueForAll(r => r.IsComplete);
    }

    public void TakeReward()
    {
        IsCollected = true;
        OnRewardTaken.Execute();
    }
}
