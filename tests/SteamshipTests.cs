/*
 * Checks the steamship's placement, sailing, reward crate, taps and speed-up against one port. The
 * ship is built on an inactive object so that its paths and animator are filled in before it
 * wakes. Each path runs along x, so x alone shows where the ship is: path runs from 0 to 10,
 * pathFirst from 20 to 10, and pathLocked from -10 to -5.
 */
using System.IO;
using System.Linq;
using Mimenia.SDK;
using UnityEngine;
using Xunit;

public class SteamshipTests : SceneTest
{
    readonly EntityPort port = new EntityPort { IsAvailible = true };
    readonly Steamship ship;
    readonly Animator animator;

    public SteamshipTests()
    {
        Player.Current = Player.Active = new Player { Loaded = true };
        Player.Current.Entities.Add(port);
        GameObject go = new GameObject("Ship");
        go.SetActive(false);
        go.AddComponent<Collider>();
        animator = go.AddComponent<Animator>();
        ship = go.AddComponent<Steamship>();
        Engine.Load(ship, "path", Path(0, 10));
        Engine.Load(ship, "pathFirst", Path(20, 10));
        Engine.Load(ship, "pathLocked", Path(-10, -5));
        Engine.Load(ship, "animator", animator);
        ship.RewardBox = new GameObject("Crate");
        go.SetActive(true);
    }

    static BezierPath Path(params float[] xs)
    {
        BezierPath path = new GameObject("Path").AddComponent<BezierPath>();
        path.nodes = xs.Select(x => new GameObject("Node").transform).ToArray();
        for (int i = 0; i < xs.Length; i++)
        {
            path.nodes[i].position = new Vector3(xs[i], 0, 0);
        }
        return path;
    }

    [Fact]
    public void InitWaitsForLoadingThenSailsALockedPort()
    {
        TextWriter stderr = System.Console.Error;
        StringWriter errors = new StringWriter();
        // Debug.LogError writes to Console.Error, so capturing it shows that Init with no port and
        // re-enabling log nothing.
        System.Console.SetError(errors);
        ship.Init(null, null);
        ship.gameObject.SetActive(false);
        ship.gameObject.SetActive(true);
        System.Console.SetError(stderr);
        Assert.Empty(errors.ToString());

        Player.Current.Loaded = false;
        port.IsAvailible = false;
        ship.transform.position = new Vector3(99, 0, 0);

        ship.Init(port, null);
        // While the player is not loaded, Init leaves the ship where it was. Finishing the load
        // places it at the locked path's start at once.
        Assert.Equal(99, ship.transform.position.x);

        Player.Current.Loaded = true;
        Assert.Equal(-10, ship.transform.position.x);
        Run(0.5f);
        // Half a second of sailing moves it 2 to 3 units along the locked path.
        Assert.InRange(ship.transform.position.x, -8f, -7f);
    }

    [Fact]
    public void InitAfterLoadingPlacesAnUnlockedPortAtOnce()
    {
        port.NextArriveTime = long.MaxValue;
        ship.Init(port, null);
        // An arrival time far ahead leaves the ship at -5, the locked path's end; a time of 0 puts
        // it at 0, the main path's start.
        Assert.Equal(-5, ship.transform.position.x);

        port.NextArriveTime = 0;
        ship.Init(port, null);
        Assert.Equal(0, ship.transform.position.x);
    }

    [Fact]
    public void StartShipSailsAndTheCameraFollowsAfterTwoSeconds()
    {
        GameCamera camera = new GameObject("Camera").AddComponent<GameCamera>();
        ship.Init(port, null);

        ship.StartShip();
        Assert.Equal(20, ship.transform.position.x);
        Run(1.9f);
        // The camera keeps its near zoom until two seconds have passed, then switches to mid and
        // follows the ship's x a frame later.
        Assert.Equal(GameCamera.ZoomLevel.NEAR, camera.zoom);

        Run(0.2f);
        Assert.Equal(GameCamera.ZoomLevel.MID, camera.zoom);
        Run(0.02f);
        Assert.Equal(ship.transform.position.x, camera.transform.position.x);
    }

    [Fact]
    public void TripShowsTheCrateAndMakesTheShipAvailableAtTheStop()
    {
        ship.Init(port, null);
        ship.StartShip();
        Assert.Equal("On", animator.state);
        Assert.True(ship.RewardBox.activeSelf);
        Assert.False(ship.available);

        // A higher speed shortens the trip, and arrival restores the default speed.
        ship.speed = 20;
        RunUntil(() => ship.available);
        Assert.Equal("Off", animator.state);
        Assert.Equal(ship.defaultSpeed, ship.speed);
        Assert.True(ship.GetComponent<Collider>().enabled);

        port.TakeReward();
        Assert.False(ship.RewardBox.activeSelf);
    }

    [Fact]
    public void StopAwayFromThePathEndOrOpenRequestsKeepTheShipUnavailableAndTheCrateHidden()
    {
        port.Requests.Add(new EntityRailway.Request());
        port.IsAvailible = false;
        // With an open request and an unavailable port, the crate stays hidden and the ship stops
        // within 1.2 s, unavailable and with its collider off.
        ship.Init(port, null);
        Assert.False(ship.RewardBox.activeSelf);

        Run(1.2f);
        Assert.Equal("Off", animator.state);
        Assert.False(ship.available);
        Assert.False(ship.GetComponent<Collider>().enabled);
    }

    [Fact]
    public void TapSelectsThePortOnlyInTheOwnTownWithTheShipAvailable()
    {
        ship.Init(port, null);
        ship.StartShip();
        ship.OnTap();
        // Taps do nothing while the ship sails or while the active player is a visitor.
        Assert.False(port.Selected);

        RunUntil(() => ship.available);
        Player.Active = new Player();
        ship.OnTap();
        Assert.False(port.Selected);

        Player.Active = Player.Current;
        ship.OnTap();
        Assert.True(port.Selected);
    }

    [Fact]
    public void SpeedUpSailsFastAndCallsBackOnceOnArrival()
    {
        ship.Init(port, null);
        int returns = 0;

        ship.SpeedUp(delegate { returns++; });
        Assert.Equal(ship.speedUpSpeed, ship.speed);
        Run(0.9f);
        // The sped-up trip ends between 0.9 and 1.1 s.
        Assert.Equal(0, returns);

        Run(0.2f);
        Assert.True(ship.available);
        Assert.Equal(1, returns);
        Assert.Equal(ship.defaultSpeed, ship.speed);

        // A second OnReturn does not call the callback again.
        ship.OnReturn();
        Assert.Equal(1, returns);
    }
}
