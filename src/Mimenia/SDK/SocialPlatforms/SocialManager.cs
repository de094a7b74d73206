/*
 * Holds the player's and friends' social profiles in static fields and keeps each friend's profile
 * in step with database snapshots. SetFriends replaces the list and raises OnFriendsLoaded, and
 * ActiveFriend matches friends against Player.Active. Each SocialData takes a whole snapshot
 * through FriendLoaded, or single child events through FriendAdded, FriendChanges and
 * FriendRemoved. Every child goes to Apply, which sets the field named by the child's key.
 */
using System;
using System.Collections.Generic;
using Mimenia.SDK.FireBase;
using SimpleJSON;

namespace Mimenia.SDK.SocialPlatforms
{
    /// <summary>
    /// The current player's social profile and the friends Facebook returned.
    /// </summary>
    public static class SocialManager
    {
        public static SocialData player;
        public static List<SocialData> friends = new List<SocialData>();

        public static event Action<List<SocialData>> OnFriendsLoaded;

        /// <summary>
        /// The current player's Facebook id.
        /// </summary>
        public static string id
        {
            // Null until a player profile is set.
            get { return player == null ? null : player.FaceBookID; }
        }

        /// <summary>
        /// The friend whose town is on screen, or null.
        /// </summary>
        public static SocialData ActiveFriend
        {
            // Player.Active must be set, or reading UserId throws. The first friend whose
            // FaceBookID equals the active UserId is returned, or null if none matches.
            get { return friends.Find(f => f.FaceBookID == Player.Active.UserId); }
        }

        /// <summary>
        /// Stores the friends list Facebook returned and tells the listeners.
        /// </summary>
        public static void SetFriends(List<SocialData> pFriends)
        {
            // The caller's list itself is stored, so later changes the caller makes to it show
            // here too.
            friends = pFriends;
            OnFriendsLoaded.Execute(pFriends);
        }

        /// <summary>
        /// A player's profile, kept in step with its users/&lt;FaceBookID&gt; node.
        /// </summary>
        public class SocialData : ISerializable<JsonObject>
        {
            public string FaceBookID;
            public string FireBaseID;
            public int level;
            public string icon;
            public readonly List<string> likes = new List<string>();
            public readonly List<FriendGift> gifts = new List<FriendGift>();

            /// <summary>
            /// The profile node: the Firebase id and the level.
            /// </summary>
            public JsonObject Serialize()
            {
                // Only id and level are written; icon, likes and gifts stay out of the profile
                // node.
                JsonObject data = new JsonObject();
                data.Add("id", FireBaseID);
                data.Add("level", level);
                return data;
            }

            public void FriendLoaded(DataSnapshot pSnapshot)
            {
                // A snapshot without children leaves every field as it was.
                if (!pSnapshot.HasChildren)
                    return;
                foreach (DataSnapshot child in pSnapshot.Children)
                    Apply(child);
            }

            public void FriendChanges(object pSender, ChildChangedEventArgs pArgs)
            {
                Apply(pArgs.Snapshot);
            }

            public void FriendAdded(object pSender, ChildChangedEventArgs pArgs)
            {
                Apply(pArgs.Snapshot);
            }

            /// <summary>
            /// Applies an empty child under the removed key.
            /// </summary>
            public void FriendRemoved(object pSender, ChildChangedEventArgs pArgs)
            {
                // For likes and gifts, Apply always clears the list first, so a removal there
                // leaves it empty unless the new snapshot has children.
                Apply(new DataSnapshot { path = pArgs.Snapshot.path });
            }

            public void AddLike(string pFaceBookID)
            {
                // The tag comes from FBAuth.GetLikeTag and is added only once.
                string tag = FBAuth.GetLikeTag(pFaceBookID);
                if (!likes.Contains(tag))
                    likes.Add(tag);
            }

            void Apply(DataSnapshot pChild)
            {
                // Keys not listed here are ignored.
                switch (pChild.Key)
                {
                    case "id":
                        FireBaseID = pChild.Value;
                        break;
                    case "level":
                        // A value that does not parse sets level to 0, as int.TryParse does: "7"
                        // gives 7, while "abc" gives 0.
                        int.TryParse(pChild.Value, out level);
                        break;
                    case "icon":
                        icon = pChild.Value;
                        break;
                    case "likes":
                        // The list is rebuilt from scratch, each child's key being one like tag.
                        likes.Clear();
                        if (pChild.HasChildren)
                            foreach (DataSnapshot like in pChild.Children)
                                likes.Add(like.Key);
                        break;
                    case "gifts":
                        gifts.Clear();
                        if (pChild.HasChildren)
                            foreach (DataSnapshot entry in pChild.Children)
                            {
                                // Each child becomes a FriendGift through its own Update.
                                FriendGift gift = new FriendGift();
                                gift.Update(entry);
                                gifts.Add(gift);
                            }
                        break;
                }
            }
        }
    }
}
