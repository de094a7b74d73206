using System;
using System.Threading;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A new scene for each test, with the game's Time component first so it updates first.
/// </summary>
public abstract class SceneTest : IDisposable
{
    protected SceneTest()
    {
        Engine.Clear();
        UnityEngine.Time.timeScale = 1;
        new GameObject("Time").AddComponent<Time>();
    }

    public void Dispose()
    {
        Engine.Clear();
    }

    protected static void Run(float seconds)
    {
        for (int i = 0; i < Math.Round(seconds / 0.02f); i++)
        {
            Engine.Frame(0.02f);
        }
    }

    /// <summary>Runs frames until the condition holds; the sleep lets worker threads go on.</summary>
    protected static void RunUntil(Func<bool> condition)
    {
        for (int i = 0; i < 1000 && !condition(); i++)
        {
            Engine.Frame(0.02f);
            Thread.Sleep(1);
        }
        Assert.True(condition());
    }
}
