/*
 * Checks FBAuth's sign-in, which starts once friends are set while the active player is the
 * current one. Sign-in writes the profile under users/1 and reads and watches friend 2's profile.
 * The constructor stores friend 2's profile and token tok before adding FBAuth. Results show up
 * over later frames, and page.Read gives the text null for a missing node.
 */
using System.Collections.Generic;
using Facebook.Unity;
using Firebase.Messaging;
using Mimenia.SDK;
using Mimenia.SDK.FireBase;
using Mimenia.SDK.SocialPlatforms;
using SimpleJSON;
using UnityEngine;
using Xunit;

public class FBAuthTests : DatabaseScene
{
    /// <summary>
    /// Both this user id and the social player's Facebook id are 1, the key of the profile at
    /// users/1.
    /// </summary>
    readonly Player me = new Player { UserId = "1", Loaded = true };
    readonly SocialManager.SocialData friend = new SocialManager.SocialData { FaceBookID = "2" };
    int connected;

    public FBAuthTests()
    {
        Player.Current = Player.Active = me;
        me.level = 3;
        SocialManager.player = new SocialManager.SocialData { FaceBookID = "1" };
        AccessToken.CurrentAccessToken = new AccessToken("tok");
        db.Child("users/2").SetRawJsonValueAsync("{\"id\":\"uid_2\",\"level\":7}");
        new GameObject("FBAuth").AddComponent<FBAuth>();
        Engine.Frame(0.02f);
    }

    void OnConnected()
    {
        connected++;
    }

    void SignIn()
    {
        SocialManager.SetFriends(new List<SocialManager.SocialData> { friend });
        // Sign-in counts as done once the profile's id is written and friend 2's stored level of 7
        // has reached friend.
        RunUntil(() => page.Read("users/1/id") != "null" && friend.level == 7);
    }

    /// <summary>Acts each frame until the check holds, for steps that wait on the sign-in's worker thread.</summary>
    static void Eventually(System.Action act, System.Func<bool> check)
    {
        RunUntil(() =>
        {
            // Acting before each check repeats a change until it is seen, which covers a change
            // made before the listener was attached.
            act();
            return check();
        });
    }

    [Fact]
    public void SignInWritesTheProfileAndWatchesFriends()
    {
        db.Child("users/1/likes").SetRawJsonValueAsync("{\"like_2\":\"+\"}");
        FBAuth.OnDatabaseConnected += OnConnected;
        SignIn();
        FBAuth.OnDatabaseConnected -= OnConnected;
        Assert.Equal(1, connected);
        JsonObject profile = JsonObject.FromJson(page.Read("users/1"));
        Assert.Equal("uid_tok", profile["id"]);
        // The first profile write stores level as a number, while later level writes read back as
        // quoted text.
        Assert.Equal(3L, profile["level"]);
        Assert.Contains("access_token=tok", (string)profile["icon"]);
        Assert.Equal("+", ((JsonObject)profile["likes"])["like_2"]);
        Assert.Equal("uid_2", friend.FireBaseID);

        int level = 8;
        // Each frame writes a new level, 9, 10 and on, until friend.level matches the last one
        // written.
        Eventually(() => db.Child("users/2/level").SetValueAsync(++level), () => friend.level == level);
    }

    [Fact]
    public void LevelUpWritesTheNewLevel()
    {
        SignIn();
        Eventually(() => me.level++, () => page.Read("users/1/level") == "\"" + me.level + "\"");
    }

    [Fact]
    public void SignInWithAnExistingProfileUploadsAChangedLevelAndKeepsTheNode()
    {
        db.Child("users/1").SetRawJsonValueAsync("{\"id\":\"uid_tok\",\"level\":3,\"likes\":{\"like_2\":\"+\"}}");
        SocialManager.player.FireBaseID = "uid_tok";
        SocialManager.player.level = 3;
        // Local level 5 differs from the stored and known 3, so sign-in uploads it without
        // replacing the node's likes.
        me.level = 5;

        SignIn();
        RunUntil(() => page.Read("users/1/level") == "\"5\"");
        Assert.Equal("{\"like_2\":\"+\"}", page.Read("users/1/likes"));
    }

    [Fact]
    public void PushTokenIsWrittenAndTheProfileKeepsItsOtherChildren()
    {
        SignIn();
        FBAuth.ApplyGift("1", "barn");
        RunUntil(() => page.Read("users/1/gifts/barn/state") == "\"2\"");

        FirebaseMessaging.ReceiveToken("push-7");
        RunUntil(() => page.Read("users/1/tokens") == "\"push-7\"");
        // A further 0.2 s shows that the token write did not replace the profile and drop the
        // gift.
        Run(0.2f);
        Assert.NotEqual("null", page.Read("users/1/gifts/barn"));
    }

    [Fact]
    public void LikeIsRecordedUnderTheVisitedFriend()
    {
        SignIn();
        Player.Active = new Player { UserId = "2" };
        bool? likedBefore = null;
        // With Active set to user 2, likes live under users/2/likes, as like_1 for user 1.
        FBAuth.GetLike("1", l => likedBefore = l);
        RunUntil(() => likedBefore != null);
        Assert.False(likedBefore);

        FBAuth.SetLike();
        // SetLike writes at once, with no frame stepped, and also adds like_1 to the friend's
        // likes.
        Assert.Equal("\"+\"", page.Read("users/2/likes/like_1"));
        Assert.Contains("like_1", friend.likes);

        bool? liked = null, likedByOther = null;
        FBAuth.GetLike("1", l => liked = l);
        FBAuth.GetLike("3", l => likedByOther = l);
        RunUntil(() => liked != null && likedByOther != null);
        Assert.True(liked);
        Assert.False(likedByOther);
    }

    [Fact]
    public void GiftsAreRequestedAppliedAndCleared()
    {
        FireBaseSettings.Instance.OfflineRequests.Clear();
        JsonArray items = JsonArray.FromJson("[{\"i\":4,\"c\":1}]");
        // Before sign-in the request is only queued by name; after sign-in it is written with
        // state 1.
        FBAuth.SetGiftRequest("house", items);
        Assert.Equal(new[] { "house" }, FireBaseSettings.Instance.OfflineRequests);

        SignIn();
        FBAuth.SetGiftRequest("house", items);
        JsonObject request = JsonObject.FromJson(page.Read("users/1/gifts/house"));
        Assert.Equal(1L, request["state"]);
        Assert.Equal("[{\"i\":4,\"c\":1}]", request["items"].ToString());

        bool applied = false;
        FBAuth.ApplyGift("2", "barn", () => applied = true);
        RunUntil(() => applied);
        JsonObject gift = JsonObject.FromJson(page.Read("users/2/gifts/barn"));
        // ApplyGift writes state and sender under the receiver as text, then calls back.
        Assert.Equal("2", gift["state"]);
        Assert.Equal("1", gift["sender"]);

        FBAuth.ClearRequest("house");
        Assert.Equal("null", page.Read("users/1/gifts/house"));
    }

    [Fact]
    public void PlayerCreatedNeedsASignedInProfileAndNoTutorial()
    {
        Assert.False(FBAuth.PlayerCreated);
        SignIn();
        Assert.True(FBAuth.PlayerCreated);

        FBAuth.HelpTutorialPlaying = true;
        Assert.False(FBAuth.PlayerCreated);
        FBAuth.HelpTutorialPlaying = false;

        SocialManager.player.FireBaseID = null;
        Assert.False(FBAuth.PlayerCreated);
    }

    [Fact]
    public void NoSignInWhileVisitingAnotherTown()
    {
        // Visiting user 2 blocks sign-in even after friends are set and 0.2 s have passed.
        Player.Active = new Player { UserId = "2" };
        SocialManager.SetFriends(new List<SocialManager.SocialData> { friend });
        Run(0.2f);
        Assert.Equal("null", page.Read("users/1"));
        Assert.False(FBAuth.PlayerCreated);
    }
}
