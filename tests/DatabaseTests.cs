/*
 * Checks the DatabaseReference component against the page that holds the data: writes, reads,
 * removal, child-change events, the signed-in user, and messages handed in through ExtMessage and
 * MakeEvent. Values read back as strings. A missing node gives a snapshot that does not exist
 * rather than null.
 */
using System.Collections.Generic;
using System.Linq;
using Firebase.Auth;
using Firebase.Database;
using Mimenia.SDK.FireBase;
using Mimenia.SDK.SocialPlatforms;
using UnityEngine;
using Xunit;

/// <summary>
/// A scene with the page that holds the database and the DatabaseReference it answers.
/// </summary>
public abstract class DatabaseScene : SceneTest
{
    protected readonly DatabasePage page = new DatabasePage();
    protected readonly DatabaseReference db;

    protected DatabaseScene()
    {
        db = new GameObject(DatabasePage.Receiver).AddComponent<DatabaseReference>();
        // The frame lets the component start before the first read or write.
        Engine.Frame(0.02f);
    }

    protected DataSnapshot Read(string path)
    {
        DataSnapshot got = null;
        // The continuation sets got only when the answer arrives, so RunUntil keeps stepping
        // frames until then.
        db.Child(path).GetValueAsync().ContinueWith(s => got = s);
        RunUntil(() => got != null);
        return got;
    }
}

public class DatabaseTests : DatabaseScene
{
    [Fact]
    public void WriteAndReadBack()
    {
        db.Child("users/42").SetRawJsonValueAsync("{\"level\":3,\"tokens\":\"a\",\"likes\":{\"like_1\":\"+\"}}");
        DataSnapshot snapshot = Read("users/42");
        Assert.Equal("42", snapshot.Key);
        Assert.Equal("3", snapshot.Child("level").Value);
        Assert.True(snapshot.HasChild("likes"));
        Assert.Equal(new[] { "level", "tokens", "likes" }, snapshot.Children.Select(c => c.Key));
        Assert.Contains("\"like_1\":\"+\"", snapshot.GetRawJsonValue());

        // Setting one child leaves its siblings, so level is still 3 afterwards.
        db.Child("users/42/tokens").SetValueAsync("x");
        snapshot = Read("users/42");
        Assert.Equal("x", snapshot.Child("tokens").Value);
        Assert.Equal("3", snapshot.Child("level").Value);
        DataSnapshot missing = Read("users/7");
        Assert.False(missing.Exists);
        Assert.Empty(missing.Children);

        bool removed = false;
        db.Child("users/42").RemoveValueAsync().ContinueWith(s => removed = true);
        RunUntil(() => removed);
        Assert.False(Read("users/42").Exists);
    }

    [Fact]
    public void ChildChangedReachesTheHandlerUntilRemoved()
    {
        db.Child("users/42").SetRawJsonValueAsync("{\"level\":3}");
        List<DataSnapshot> changes = new List<DataSnapshot>();
        // The handler is kept in a variable so the same delegate can be removed later.
        System.Action<object, ChildChangedEventArgs> handler = (sender, e) => changes.Add(e.Snapshot);
        db.Child("users/42").ChildChanged += handler;

        db.Child("users/42/level").SetValueAsync(4);
        // The event arrives during SetValueAsync, with no frame stepped, as a snapshot of the
        // changed child.
        Assert.Equal("level", changes.Single().Key);
        Assert.Equal("4", changes.Single().Value);

        // Removal goes through a new Child reference, so handlers are matched by path, not by
        // reference object.
        db.Child("users/42").ChildChanged -= handler;
        db.Child("users/42/level").SetValueAsync(5);
        Assert.Single(changes);
    }

    [Fact]
    public void UserComesFromThePagesSignedInUser()
    {
        FirebaseAuth.DefaultInstance.SignInWithCredentialAsync(FacebookAuthProvider.GetCredential("tok")).Wait();
        Assert.Equal("uid_tok", db.user.UserId);
        Assert.Equal("tok", db.user.Token);
    }

    [Fact]
    public void GiftEntryIsReadMovedUpToGifts()
    {
        db.Child("users/42/gifts/7").SetRawJsonValueAsync(
            "{\"entity\":\"7\",\"sender\":\"9\",\"date\":100,\"state\":2,\"items\":[{\"i\":1,\"c\":2},{}]}");
        DataSnapshot snapshot = Read("users/42/gifts/7");
        // Reading a gift entry gives the snapshot one level up, keyed gifts, so the entry is its
        // child 7.
        Assert.Equal("gifts", snapshot.Key);

        FriendGift gift = new FriendGift();
        // State 2 parses as RequestState.Sent, and the empty item object becomes id -1 with count
        // 0.
        gift.Update(snapshot.Child("7"));
        Assert.Equal("7", gift.Id);
        Assert.Equal("9", gift.Sender);
        Assert.Equal(100, gift.Date);
        Assert.Equal(RequestState.Sent, gift.State);
        Assert.Equal(new[] { 1, -1 }, gift.Items.Select(i => i.Id));
        Assert.Equal(new[] { 2, 0 }, gift.Items.Select(i => i.Count));
    }

    [Fact]
    public void ExtMessageRoutesUnderUsersAndDropsUnknownPaths()
    {
        // The snapshot is kept, and later messages change it in place. A message is a path and
        // JSON separated by four double quotes, and a path starting with a slash is taken under
        // users.
        DataSnapshot snapshot = db.Child("users/42").GetValueAsync();
        db.ExtMessage("/42\"\"\"\"{\"level\":5}");
        Assert.Equal("5", snapshot.Child("level").Value);

        // A message for users/99 leaves the users/42 snapshot at 5.
        db.ExtMessage("users/99\"\"\"\"{\"level\":6}");
        Assert.Equal("5", snapshot.Child("level").Value);
    }

    [Fact]
    public void MakeEventCarriesObjectScalarAndNoData()
    {
        List<DataSnapshot> events = new List<DataSnapshot>();
        db.AddEventListener("users/42", FBEventName.child_changed, (sender, e) => events.Add(e.Snapshot));
        db.AddEventListener("users/42", FBEventName.child_removed, (sender, e) => events.Add(e.Snapshot));

        // The place loses its root/ prefix. Object data gives children, scalar data gives a value,
        // and null data gives a snapshot that does not exist.
        db.MakeEvent("{\"path\":\"users/42\",\"action\":\"child_changed\",\"place\":\"root/users/42/likes\",\"data\":{\"like_1\":\"+\"}}");
        db.MakeEvent("{\"path\":\"users/42\",\"action\":\"child_changed\",\"place\":\"users/42/level\",\"data\":5}");
        db.MakeEvent("{\"path\":\"users/42\",\"action\":\"child_removed\",\"place\":\"users/42/icon\",\"data\":null}");

        Assert.Equal("users/42/likes", events[0].path);
        Assert.True(events[0].HasChild("like_1"));
        Assert.Equal("5", events[1].Value);
        Assert.True(events[1].Exists);
        Assert.Equal("users/42/icon", events[2].path);
        Assert.False(events[2].Exists);
    }
}
