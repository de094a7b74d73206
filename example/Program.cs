// The example host: does the engine's part (scene, serialized fields, frames, input) and prints
// what each of the game's jobs did.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Data;
using Facebook.Unity;
using Firebase.Database;
using Firebase.Messaging;
using Mimenia.SDK;
using Mimenia.SDK.GUI;
using Mimenia.SDK.Items;
using Mimenia.SDK.SocialPlatforms;
using UnityEngine;

/// <summary>
/// Runs the game's scripts without the Unity player. It builds each scene object by hand, fills
/// serialized fields through Engine.Load, advances the loop in fixed 0.02 s frames through Run and
/// RunUntil, and prints what each script changed. Main works through the scripts one after another
/// in one shared scene, so later parts rely on objects left by earlier ones, such as GUIManager,
/// GameCamera and the Player set as current. The Firebase part needs the DatabasePage built and its
/// receiver object named before FBAuth is added.
/// </summary>
static class Program
{
    static void Run(float seconds)
    {
        // The frame count is rounded rather than truncated because float division can land just
        // below a whole number. So 0.52 s gives 26 frames, 0.04 s gives 2, 0.02 s gives one, and
        // anything under 0.01 s gives none.
        for (int i = 0; i < Math.Round(seconds / 0.02f); i++)
        {
            Engine.Frame(0.02f);
            // Sleeping a millisecond between frames gives other threads a chance to run.
            Thread.Sleep(1);
        }
    }

    static void RunUntil(Func<bool> condition)
    {
        // Runs at most 1000 single frames of 0.02 s. If the condition never holds, the loop just
        // ends and Main carries on.
        for (int i = 0; i < 1000 && !condition(); i++)
        {
            Run(0.02f);
        }
    }

    static BezierPath Path(params float[] xs)
    {
        BezierPath path = new GameObject("Path").AddComponent<BezierPath>();
        // Each value becomes one node object placed on the x axis, so Path(0, 10) runs from x 0 to
        // x 10 and Path(20, 10) runs from x 20 back to x 10.
        path.nodes = xs.Select(x => new GameObject("Node").transform).ToArray();
        for (int i = 0; i < xs.Length; i++)
        {
            path.nodes[i].position = new Vector3(xs[i], 0, 0);
        }
        return path;
    }

    static void Main()
    {
        new GameObject("Time").AddComponent<Time>();
        Console.WriteLine("Time: before the first Update deltaTime = " + Time.deltaTime);
        Time.timeScale = 0.5f;
        Engine.Frame(0.02f);
        Console.WriteLine("Time: a 0.02 s frame at scale " + UnityEngine.Time.timeScale + " gives deltaTime " + Time.deltaTime + ", unscaledDeltaTime " + Time.unscaledDeltaTime);
        Time.timeScale = 1;

        GameObject data = new GameObject("DataManager");
        // The object stays inactive while its fields are loaded. AddComponent on an inactive
        // object defers Awake, so DataManager's Awake runs only at SetActive(true), with _units
        // and _items already set.
        data.SetActive(false);
        DataManager manager = data.AddComponent<DataManager>();
        Engine.Load(manager, "_units", ScriptableObject.CreateInstance<UnitDatabase>());
        Engine.Load(manager, "_items", ScriptableObject.CreateInstance<ItemDatabase>());
        data.SetActive(true);
        // levelData is never loaded, so this line shows it as null.
        Console.WriteLine("DataManager: units " + (DataManager.units != null) + ", items " + (DataManager.items != null) + ", levelData (unassigned) " + (DataManager.levelData != null));

        NavMeshRenderer nav = new GameObject("NavMesh").AddComponent<NavMeshRenderer>();
        // Runs two frames. In the first, the Start pass marks the script started and the Update
        // pass of the same frame then updates it, so it gets Start and two Updates.
        Run(0.04f);
        Console.WriteLine("NavMeshRenderer: ran, last level " + nav.GetLastLevel());

        GameObject blackout = new GameObject("Blackout");
        CanvasGroup group = blackout.AddComponent<CanvasGroup>();
        BlackoutScreenTransition transition = blackout.AddComponent<BlackoutScreenTransition>();
        transition.StartTransition(delegate { Console.WriteLine("Blackout: swap at alpha " + group.alpha + " after " + UnityEngine.Time.time.ToString("0.00") + " s"); });
        // Frames run until the blackout object is no longer active; the swap callback prints along
        // the way.
        RunUntil(() => !blackout.activeSelf);
        Console.WriteLine("Blackout: done " + transition.done + ", alpha " + group.alpha + ", hidden again at " + UnityEngine.Time.time.ToString("0.00") + " s");

        // GUIManager is added while the screen is still landscape, so its Awake records that size
        // and the change below differs from it.
        new GameObject("GUI").AddComponent<GUIManager>();
        Camera camera = new GameObject("Camera").AddComponent<Camera>();
        camera.gameObject.AddComponent<CameraPortrait>();
        Console.WriteLine("CameraPortrait: landscape " + Screen.width + "x" + Screen.height + " fov " + camera.fieldOfView);
        Screen.width = 720;
        Screen.height = 1280;
        // In this frame GUIManager's Update sees 720x1280, records it, sets isLandscape to false
        // and raises OnDimentionChangeGlobal.
        Run(0.02f);
        Console.WriteLine("CameraPortrait: portrait " + Screen.width + "x" + Screen.height + " fov " + camera.fieldOfView);

        Player me = new Player { UserId = "1", Population = 120 };
        me.Items[7] = 3;
        // The same Player is both current and active, so scripts reading either one see a
        // population of 120 and three of item 7.
        Player.Current = Player.Active = me;
        GameObject ui = new GameObject("UI");
        UILabel label = ui.AddComponent<UILabel>();
        ui.AddComponent<UIMainInterface>().population = label;
        PeopleTween person = new GameObject("Person").AddComponent<PeopleTween>();
        person.StartTween(Color.red);
        // Runs 26 frames of the person's tween.
        Run(0.52f);
        Console.WriteLine("PeopleTween: colour " + person.GetComponent<TweenColor>().value + ", population shown " + label.text);

        EntityPort port = new EntityPort { IsAvailible = true };
        me.Entities.Add(port);
        GameObject shipObject = new GameObject("Ship");
        // As with DataManager, the ship stays inactive until its private fields are loaded, so its
        // Awake sees them.
        shipObject.SetActive(false);
        shipObject.AddComponent<Collider>();
        Animator animator = shipObject.AddComponent<Animator>();
        Steamship ship = shipObject.AddComponent<Steamship>();
        // The three paths are separate lines on the x axis: 0 to 10, 20 back to 10, and -10 to -5.
        Engine.Load(ship, "path", Path(0, 10));
        Engine.Load(ship, "pathFirst", Path(20, 10));
        Engine.Load(ship, "pathLocked", Path(-10, -5));
        Engine.Load(ship, "animator", animator);
        ship.RewardBox = new GameObject("Crate");
        shipObject.SetActive(true);
        // GameCamera's Awake stores it in GameCamera.instance before the ship is set up.
        GameCamera gameCamera = new GameObject("GameCamera").AddComponent<GameCamera>();
        ship.Init(port, null);
        Console.WriteLine("Steamship: Init before loading, at " + ship.transform.position);
        // Init runs while the player is not yet loaded; the position is printed again once Loaded
        // is set.
        me.Loaded = true;
        Console.WriteLine("Steamship: loaded, placed at " + ship.transform.position);
        ship.StartShip();
        Console.WriteLine("Steamship: StartShip at " + ship.transform.position + ", animation " + animator.state + ", crate " + ship.RewardBox.activeSelf);
        // Frames run until the ship reports itself available. Two more frames pass before its
        // position, animation and the camera are printed.
        RunUntil(() => ship.available);
        Run(0.04f);
        Console.WriteLine("Steamship: arrived at " + ship.transform.position + ", animation " + animator.state + ", camera zoom " + gameCamera.zoom + " at " + gameCamera.transform.position);
        port.TakeReward();
        Console.WriteLine("Steamship: reward taken, crate " + ship.RewardBox.activeSelf);
        ship.OnTap();
        Console.WriteLine("Steamship: tap selects the port " + port.Selected);
        ship.SpeedUp(delegate { Console.WriteLine("Steamship: sped-up trip back at " + UnityEngine.Time.time.ToString("0.00") + " s, speed then " + ship.speed); });
        RunUntil(() => ship.available);

        BoatBox box = new GameObject("Box").AddComponent<BoatBox>();
        box.bubble = new GameObject("Bubble").AddComponent<BoatBubble>();
        SpriteToggle toggle = new GameObject("Toggle").AddComponent<SpriteToggle>();
        toggle.activeLook = new GameObject("Closed");
        toggle.inactiveLook = new GameObject("Open");
        Engine.Load(box, "spriteToggle", toggle);
        box.OnComplete = r => Console.WriteLine("BoatBox: request complete " + r.IsComplete + ", items 7 left " + me.Items[7]);
        // Asks for two of item 7 while the player holds three.
        box.Init(new EntityRailway.Request { Item = new Item(7, 2) });
        Console.WriteLine("BoatBox: bubble shows item " + box.bubble.item.Id + " x" + box.bubble.item.Count + ", box closed " + toggle.Active);
        ((IClickable)box).OnTap();
        Console.WriteLine("BoatBox: box closed " + toggle.Active + ", puff " + (GameObject.Find("Puff") != null) + ", sounds " + string.Join(",", AudioController.Played));

        DatabasePage page = new DatabasePage();
        // The DatabaseReference sits on the object named DatabasePage.Receiver because the page
        // sends every reply by SendMessage to the active object of that name.
        new GameObject(DatabasePage.Receiver).AddComponent<Mimenia.SDK.FireBase.DatabaseReference>();
        // Subscribed before FBAuth is added, so a connection reported from its Awake or first
        // frame is not missed.
        FBAuth.OnDatabaseConnected += () => Console.WriteLine("FBAuth: database connected");
        new GameObject("FBAuth").AddComponent<FBAuth>();
        Run(0.02f);
        // Friend 2's profile is written straight into the database before the friends list exists.
        Mimenia.SDK.FireBase.DatabaseReference.instance.Child("users/2").SetRawJsonValueAsync("{\"id\":\"uid_2\",\"level\":7}");
        AccessToken.CurrentAccessToken = new AccessToken("facebook-token");
        SocialManager.player = new SocialManager.SocialData { FaceBookID = "1" };
        SocialManager.SocialData friend = new SocialManager.SocialData { FaceBookID = "2" };
        SocialManager.SetFriends(new List<SocialManager.SocialData> { friend });
        // Frames run until the level 7 stored at users/2 reaches the friend's SocialData through
        // Apply.
        RunUntil(() => friend.level == 7);
        Console.WriteLine("FBAuth: users/1 = " + page.Read("users/1"));
        Console.WriteLine("FBAuth: friend 2 reloaded, level " + friend.level);
        me.level = 4;
        Run(0.1f);
        Console.WriteLine("FBAuth: level-up wrote users/1/level = " + page.Read("users/1/level"));
        FirebaseMessaging.ReceiveToken("push-token");
        Run(0.1f);
        Console.WriteLine("FBAuth: push token wrote users/1/tokens = " + page.Read("users/1/tokens"));
        // With the active player's UserId set to 2, SocialManager.ActiveFriend resolves to the
        // friend whose FaceBookID is 2.
        Player.Active = new Player { UserId = "2" };
        FBAuth.SetLike();
        FBAuth.GetLike("1", liked => Console.WriteLine("FBAuth: like of 1 on friend 2 found " + liked + ", friend's likes " + string.Join(",", friend.likes)));
        FBAuth.ApplyGift("2", "barn", () => Console.WriteLine("FBAuth: gift applied, users/2/gifts = " + page.Read("users/2/gifts")));
        Run(0.1f);
        Console.WriteLine("FBAuth: friend 2's data after the change: gifts " + friend.gifts.Count + ", level " + friend.level);
        // Switched back to the first player; the gift request below is then read back from
        // users/1.
        Player.Active = me;
        FBAuth.SetGiftRequest("house", SimpleJSON.JsonArray.FromJson("[{\"i\":4,\"c\":1}]"));
        Console.WriteLine("FBAuth: gift request users/1/gifts/house = " + page.Read("users/1/gifts/house"));
        FBAuth.ClearRequest("house");
        Console.WriteLine("FBAuth: request cleared, users/1/gifts/house = " + page.Read("users/1/gifts/house"));
        Console.WriteLine("DatabaseReference: page user " + Mimenia.SDK.FireBase.DatabaseReference.instance.user.UserId);
    }
}
