/*
 * Checks a box that shows the ship's open request in a bubble. When the box is tapped in the
 * player's own town, it pays the requested items and closes. The constructor builds an available
 * ship and a box at (3, 4, 0) with a bubble and a sprite toggle, whose active state shows the
 * closed look. It also captures the request handed to OnComplete. Each test calls Init first and
 * reaches the tap through IClickable.
 */
using Mimenia.SDK;
using Mimenia.SDK.Items;
using UnityEngine;
using Xunit;

public class BoatBoxTests : SceneTest
{
    readonly BoatBox box;
    readonly SpriteToggle toggle;
    readonly Player player = new Player();
    /// <summary>
    /// Asks for 2 of item 7, so one paid tap takes the player's 3 down to 1.
    /// </summary>
    readonly EntityRailway.Request request = new EntityRailway.Request { Item = new Item(7, 2) };
    EntityRailway.Request completed;

    public BoatBoxTests()
    {
        // Current and Active being the same player stands for the own town; tests swap Active to
        // act as a visitor.
        Player.Current = Player.Active = player;
        player.Items[7] = 3;
        AudioController.Played.Clear();
        GameObject shipObject = new GameObject("Ship");
        shipObject.AddComponent<Collider>();
        shipObject.AddComponent<Steamship>().available = true;

        box = new GameObject("Box").AddComponent<BoatBox>();
        box.transform.position = new Vector3(3, 4, 0);
        box.bubble = new GameObject("Bubble").AddComponent<BoatBubble>();
        toggle = new GameObject("Toggle").AddComponent<SpriteToggle>();
        toggle.activeLook = new GameObject("Closed");
        toggle.inactiveLook = new GameObject("Open");
        // Puts the toggle into the box under the name spriteToggle before any Init.
        Engine.Load(box, "spriteToggle", toggle);
        box.OnComplete = r => completed = r;
    }

    [Fact]
    public void InitShowsAnOpenRequestAndHidesWithoutOne()
    {
        box.Init(request);
        Assert.True(box.bubble.Active);
        Assert.Same(request.Item, box.bubble.item);
        Assert.False(toggle.Active);
        Assert.True(box.gameObject.activeSelf);

        box.Init(null);
        Assert.False(box.gameObject.activeSelf);

        // Reactivates the box so that the next hide can come only from the unavailable ship.
        box.gameObject.SetActive(true);
        Steamship.instance.available = false;
        box.Init(request);
        Assert.False(box.gameObject.activeSelf);
    }

    [Fact]
    public void TapPaysTheItemAndClosesTheBox()
    {
        box.Init(request);

        ((IClickable)box).OnTap();

        Assert.Equal(1, player.Items[7]);
        Assert.True(request.IsComplete);
        Assert.True(toggle.Active);
        Assert.False(box.bubble.Active);
        // The puff appears at the box's x of 3.
        Assert.Equal(3, GameObject.Find("Puff").transform.position.x);
        Assert.Equal(new[] { "box" }, AudioController.Played);
        Assert.Same(request, completed);
    }

    [Fact]
    public void TapWithTooFewItemsOrInAnotherTownChangesNothing()
    {
        box.Init(request);
        Player.Active = new Player();
        ((IClickable)box).OnTap();
        Assert.Equal(3, player.Items[7]);

        Player.Active = player;
        player.Items[7] = 1;
        ((IClickable)box).OnTap();
        Assert.Equal(1, player.Items[7]);
        Assert.False(request.IsComplete);
        Assert.False(toggle.Active);
        Assert.Null(completed);
    }

    [Fact]
    public void CompleteRequestClosesQuietlyAndLoadRedraws()
    {
        // A request that is already complete shows the closed look on Init but, unlike a tap,
        // makes no puff and no sound.
        request.IsComplete = true;
        box.Init(request);
        Assert.True(toggle.Active);
        Assert.Null(GameObject.Find("Puff"));
        Assert.Empty(AudioController.Played);

        toggle.Active = false;
        box.Load();
        Assert.True(toggle.Active);

        toggle.Active = false;
        box.OnLoad();
        Assert.True(toggle.Active);
    }
}
