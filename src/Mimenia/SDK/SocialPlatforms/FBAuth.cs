/*
 * Connects a Facebook login to Firebase and keeps the player's profile under users/<FaceBookID> in
 * sync. When friends first load and the active player is current, LoginWithFB signs in with the
 * Facebook access token. On success, Prepare connects the database, creates or updates the
 * profile, reloads friends, subscribes to their change events and syncs the messaging token. The
 * static reference, token and instance are shared with static helpers for likes and gift requests;
 * all of these except ApplyGift check PlayerCreated first.
 */
using Firebase;
using Firebase.Auth;
using Firebase.Database;
using Firebase.Messaging;
using Firebase.Unity.Editor;
using Facebook.Unity;
using Mimenia.SDK.FireBase;
using Newtonsoft.Json;
using SimpleJSON;

namespace Mimenia.SDK.SocialPlatforms
{
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using UnityEngine;

    public class FBAuth : MonoBehaviour
    {
        FirebaseAuth auth;
        /// <summary>
        /// Photo URL from the last successful sign-in. While it is empty, icon fields are neither
        /// written nor compared.
        /// </summary>
        string photoURL;
        FirebaseUser _user;
        public static FBAuth instance;
        /// <summary>
        /// Static root shared by the static helpers. It stays null until DataBaseInit succeeds, and
        /// while it is null PlayerCreated reads false.
        /// </summary>
        static DatabaseReference reference;
        bool subscribed = false;
        /// <summary>
        /// Last non-empty messaging token. It is kept even when it arrives before the database is
        /// ready, so later UpdateToken calls can still send it.
        /// </summary>
        static string token;
        DependencyStatus dependencyStatus = DependencyStatus.UnavailableOther;

        /// <summary>
        /// The key is "post_" plus the Facebook id, so id "42" gives "post_42".
        /// </summary>
        public static string GetPostTag(SocialManager.SocialData player)
        {
            return "post_" + player.FaceBookID;
        }
        public static string GetPostTag(string faceBookId)
        {
            return "post_" + faceBookId;
        }
        
        public static string GetPostTag()
        {
            return GetPostTag(SocialManager.player);
        }
        /// <summary>
        /// Used by SetLike and GetLike; id "A" gives "like_A".
        /// </summary>
        public static string GetLikeTag(string faceBookId)
        {
            return "like_" + faceBookId;
        }

        /// <summary>
        /// Null until InitializeFirebase sets auth. Prefers the user cached by AuthStateChanged,
        /// otherwise returns the auth's current user.
        /// </summary>
        protected FirebaseUser user
        {
            get
            {
                if (auth == null)
                {
                    return null;
                }

                if (_user != null)
                {
                    return _user;
                }


                return auth.CurrentUser;
            }
        }

        /// <summary>
        /// Token events are hooked before Firebase is set up, so a token that arrives early is
        /// stored and sent later.
        /// </summary>
        void Awake()
        {
            instance = this;
            StartNotifications();

            SocialManager.OnFriendsLoaded += OnFriendsLoaded;
        }

        void Start()
        {
            try
            {
                // Initialization runs only once dependencies are available, either right away or
                // after the fix attempt. Otherwise auth stays null and LoginWithFB falls into its
                // catch.
                dependencyStatus = FirebaseApp.CheckDependencies();
                if (dependencyStatus != DependencyStatus.Available)
                {
                    FirebaseApp.FixDependenciesAsync().ContinueWith(task =>
                    {
                        // Check again after fix attempt.
                        dependencyStatus = FirebaseApp.CheckDependencies();
                        if (dependencyStatus == DependencyStatus.Available)
                        {
                            InitializeFirebase();
                        }
                        else
                        {
                            Debug.LogError(
                                "Could not resolve all Firebase dependencies: " + dependencyStatus);
                        }
                    });
                }
                else
                {
                    InitializeFirebase();
                }
            }
            catch (Exception e)
            {
                Debug.LogError("error while initialize firebase " + e.Message);
            }
        }

        /// <summary>
        /// Undoes the subscriptions made in Awake and InitializeFirebase.
        /// </summary>
        void OnDestroy()
        {
            SocialManager.OnFriendsLoaded -= OnFriendsLoaded;
            FirebaseMessaging.TokenReceived -= OnTokenReceived;
            if (auth != null)
            {
                auth.StateChanged -= AuthStateChanged;
            }
            auth = null;
        }

        void LoginWithFB()
        {
            // Skips sign-in once the profile exists and the database is connected.
            if (PlayerCreated)
            {
                return;
            }

            // Exceptions thrown while building the credential or starting the sign-in land in the
            // catch, for example when auth is still null. Failures of the sign-in itself are
            // logged in the continuation.
            try
            {
                var credential =
                    FacebookAuthProvider.GetCredential(AccessToken.CurrentAccessToken.TokenString);
                auth.SignInWithCredentialAsync(credential).ContinueWith(task =>
                {
                    if (task.IsCanceled)
                    {
                        Debug.LogError("SignInWithCredentialAsync was canceled.");
                        return;
                    }
                    if (task.IsFaulted)
                    {
                        Debug.LogError("SignInWithCredentialAsync encountered an error: " +
                                            task.Exception);
                        return;
                    }

                    // Prepare runs only after a successful sign-in. The photo URL is stored first
                    // so CreateUser can include it.
                    photoURL = task.Result.PhotoUrl;
                    Prepare();
                });
            }
            catch
            {
                Debug.LogError("Firebase not supported");
            }
        }

        public static event Action OnDatabaseConnected;

        void InitializeFirebase()
        {
            auth = FirebaseAuth.DefaultInstance;
            // Removing before adding keeps a single handler if initialization runs more than once.
            auth.StateChanged -= AuthStateChanged;
            auth.StateChanged += AuthStateChanged;
        }

        void AuthStateChanged(object sender, System.EventArgs eventArgs)
        {
            if (auth.CurrentUser != _user)
            {
                _user = auth.CurrentUser;
            }
        }

        void DataBaseInit()
        {
            try
            {
                FirebaseEditorExtensions.SetEditorDatabaseUrl(FirebaseApp.DefaultInstance, "https://game-database.example/");
                reference = FirebaseDatabase.DefaultInstance.RootReference;
                // Raised only when getting the root reference does not throw.
                OnDatabaseConnected.Execute();
            }
            catch (Exception e)
            {
                Debug.LogError("FireBase DB initialization error " + e.Message);
            }

            // Checked outside the try, because a throw before the assignment leaves reference as
            // it was.
            if (reference == null)
            {
                Debug.LogError("FireBase DB initialization error reference null!");
            }
        }
        
        void OnFriendsLoaded(List<SocialManager.SocialData> pFriends)
        {
            // Unhooks itself first, so this handler starts at most one sign-in, even when the
            // active player turns out not to be current.
            SocialManager.OnFriendsLoaded -= OnFriendsLoaded;

            if (!Player.Active.IsCurrent())
            {
                return;
            }

            LoginWithFB();
        }

        /// <summary>
        /// Order matters: DataBaseInit sets reference and CreateCurrentUser sets FireBaseID.
        /// PlayerCreated needs both, and UpdateFriends and SubscribeUpdates check it before doing
        /// anything.
        /// </summary>
        void Prepare()
        {
            DataBaseInit();
            CreateCurrentUser();
            UpdateFriends();
            SubscribeUpdates();
            UpdateToken();
        }

        /// <summary>
        /// Needs a social player and a signed-in user with an id. A player without a FireBaseID is
        /// created with the Firebase user id and the current level; otherwise only the level is
        /// uploaded.
        /// </summary>
        void CreateCurrentUser()
        {
            if (SocialManager.player == null)
            {
                return;
            }
            
            if (user == null)
            {
                return;
            }
            
            if (string.IsNullOrEmpty(user.UserId))
            {
                return;
            }

            if (string.IsNullOrEmpty(SocialManager.player.FireBaseID))
            {
                SocialManager.player.FireBaseID = user.UserId;
                SocialManager.player.level = Player.Current.level;
                CreateUser(SocialManager.player);
            }
            else
            {
                UpLoadPlayerLevel(Player.Current);
            }
        }
        void CreateUser(SocialManager.SocialData pData)
        {
            try
            {
                JsonObject Data = pData.Serialize();

                // Token and icon are added only when known; empty values are left out rather than
                // written.
                if (!string.IsNullOrEmpty(token))
                {
                    Data.Add("tokens", token);
                }

                if (!string.IsNullOrEmpty(photoURL))
                {
                    Data.Add("icon", photoURL);
                }

                // Writes each field on its own, so children other clients may have written under
                // users/<FaceBookID>, such as gifts and likes, stay.
                foreach (KeyValuePair<string, object> field in Data)
                {
                    reference.Child("users/" + pData.FaceBookID + "/" + field.Key).SetRawJsonValueAsync(JsonConvert.SerializeObject(field.Value));
                }
            }
            catch (System.Exception e)
            {
                Debug.LogError("FireBase User Create Error " + e.Message);
            }
        }
        
        public static bool HelpTutorialPlaying { get; set; }

        /// <summary>
        /// True only outside the help tutorial, with a social player that has a FireBaseID and a
        /// connected reference. Each guard returns false on its own.
        /// </summary>
        public static bool PlayerCreated
        {
            get
            {
                if (HelpTutorialPlaying)
                {
                    return false;
                }

                if (SocialManager.player == null)
                {
                    return false;
                }
                if (string.IsNullOrEmpty(SocialManager.player.FireBaseID))
                {
                    return false;
                }

                if (reference == null)
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Hooked to Player.OnLevelUp by SubscribeUpdates, and also called directly for a returning
        /// player.
        /// </summary>
        void UpLoadPlayerLevel(Player pPlayer)
        {
            if (!PlayerCreated)
            {
                return;
            }
            
            // The token refresh happens even when pPlayer is not the current player.
            UpdateToken();
            
            if (!pPlayer.IsCurrent())
            {
                return;
            }

            // A stored level of 4 and a new level of 5 writes 5. Equal levels write nothing,
            // though the local copy is still assigned.
            bool levelChanged = SocialManager.player.level != pPlayer.level;
            SocialManager.player.level = pPlayer.level;


            try
            {
                if (levelChanged)
                {
                    reference.Child("users/" + SocialManager.player.FaceBookID + "/level").SetValueAsync(pPlayer.level);
                }
            }
            catch (System.Exception e)
            {
                Debug.LogError("Firebase Error while send player level " + e.Message);
            }
        }

        public static void UpdateTokens()
        {
            instance.UpdateToken();
        }

        /// <summary>
        /// Does nothing until the database is connected, the player has a Facebook id and a token
        /// is known; these are checked in that order.
        /// </summary>
        void UpdateToken()
        {
            if (reference == null)
            {
                return;
            }

            if (string.IsNullOrEmpty(SocialManager.player.FaceBookID))
            {
                return;
            }

            if (string.IsNullOrEmpty(token) == false)
            {
                try
                {
                    // Reads the whole user node once and writes only the fields that differ from
                    // it.
                    reference.Child("users/" + SocialManager.player.FaceBookID).GetValueAsync().ContinueWith(Task =>
                    {
                        DataSnapshot snapshot = Task.Result;
                        // A missing id child is read as the profile being gone, so the profile's
                        // fields are written again.
                        if (snapshot.Child("id").Exists == false)
                        {
                            // Clearing FireBaseID makes CreateCurrentUser take its create branch.
                            // If one of its guards returns early, the id stays null and
                            // PlayerCreated reads false.
                            SocialManager.player.FireBaseID = null;
                            CreateCurrentUser();
                            return;
                        }

                        // The token is written when it is missing or differs from the stored one.
                        if (snapshot.Child("tokens").Exists == false || token.Equals(snapshot.Child("tokens").Value.ToString()) == false)
                        {
                            reference.Child("users/" + SocialManager.player.FaceBookID + "/tokens").SetValueAsync(token);
                        }

                        // The icon is compared only when a photo URL is known.
                        if (!string.IsNullOrEmpty(photoURL))
                        {
                            if (!photoURL.Equals(snapshot.Child("icon").Value.ToString()))
                            {
                                reference.Child("users/" + SocialManager.player.FaceBookID + "/icon").SetValueAsync(photoURL);
                            }
                        }
                    });
                }
                catch (System.Exception e)
                {
                    Debug.LogError("Error while update Firebase token" + e.Message);
                }
            }
        }
        /// <summary>
        /// Returns false when the profile is not ready, and true when handlers are registered now
        /// or already were.
        /// </summary>
        public bool SubscribeUpdates()
        {
            if (!PlayerCreated) return false;
            if (subscribed) return true;

            // The flag is set before registering, so if a registration throws partway through,
            // later calls return true without retrying.
            subscribed = true;
            // Each remove before add keeps a single copy of a handler when subscribing again after
            // UnsuscribeUpdates.
            Player.OnLevelUp -= UpLoadPlayerLevel;
            Player.OnLevelUp += UpLoadPlayerLevel;


            try
            {
                // Friends without a Facebook id are skipped. The player's own node is watched
                // under SocialManager.id with the player's handlers.
                foreach (SocialManager.SocialData pData in SocialManager.friends)
                {
                    if (pData == null || string.IsNullOrEmpty(pData.FaceBookID))
                    {
                        continue;
                    }

                    reference.Child("users/" + pData.FaceBookID).ChildChanged -= pData.FriendChanges;
                    reference.Child("users/" + pData.FaceBookID).ChildChanged += pData.FriendChanges;

                    reference.Child("users/" + pData.FaceBookID).ChildAdded -= pData.FriendAdded;
                    reference.Child("users/" + pData.FaceBookID).ChildAdded += pData.FriendAdded;

                    reference.Child("users/" + pData.FaceBookID).ChildRemoved -= pData.FriendRemoved;
                    reference.Child("users/" + pData.FaceBookID).ChildRemoved += pData.FriendRemoved;
                }

                reference.Child("users/" + SocialManager.id).ChildChanged -= SocialManager.player.FriendChanges;
                reference.Child("users/" + SocialManager.id).ChildRemoved -= SocialManager.player.FriendRemoved;
                reference.Child("users/" + SocialManager.id).ChildAdded -= SocialManager.player.FriendAdded;

                reference.Child("users/" + SocialManager.id).ChildChanged += SocialManager.player.FriendChanges;
                reference.Child("users/" + SocialManager.id).ChildRemoved += SocialManager.player.FriendRemoved;
                reference.Child("users/" + SocialManager.id).ChildAdded += SocialManager.player.FriendAdded;
            }
            catch (Exception e)
            {
                Debug.LogError("Firebase Error while subscribe updates " + e.Message);
            }

            return true;
        }

        /// <summary>
        /// Clears the flag so the next SubscribeUpdates registers again, and removes the level-up
        /// hook and the same per-node handlers.
        /// </summary>
        public void UnsuscribeUpdates()
        {
            subscribed = false;

            Player.OnLevelUp -= UpLoadPlayerLevel;

            try
            {


                foreach (SocialManager.SocialData pData in SocialManager.friends)
                {
                    if (pData == null || string.IsNullOrEmpty(pData.FaceBookID))
                    {
                        continue;
                    }
                    reference.Child("users/" + pData.FaceBookID).ChildChanged -= pData.FriendChanges;
                    reference.Child("users/" + pData.FaceBookID).ChildAdded -= pData.FriendAdded;
                    reference.Child("users/" + pData.FaceBookID).ChildRemoved -= pData.FriendRemoved;
                }

                reference.Child("users/" + SocialManager.id).ChildChanged -= SocialManager.player.FriendChanges;
                reference.Child("users/" + SocialManager.id).ChildRemoved -= SocialManager.player.FriendRemoved;
                reference.Child("users/" + SocialManager.id).ChildAdded -= SocialManager.player.FriendAdded;
            }
            catch (System.Exception e)
            {
                Debug.LogError("Firebase Error while subscribe updates " + e.Message);
            }
        }
        /// <summary>
        /// Starts one read per friend without waiting for any of them.
        /// </summary>
        void UpdateFriends()
        {
            if (PlayerCreated == false)
            {
                return;
            }
            foreach (SocialManager.SocialData f in SocialManager.friends)
            {
                ReloadData(f);
            }
        }

        /// <summary>
        /// The try covers only starting the read; the continuation runs later, outside it. isLoaded
        /// runs after FriendLoaded has applied the snapshot.
        /// </summary>
        public static void ReloadData(SocialManager.SocialData pData, System.Action<SocialManager.SocialData> isLoaded = null)
        {
            try
            {
                reference.Child("users/" + pData.FaceBookID).GetValueAsync().ContinueWith(Task =>
                {

                    pData.FriendLoaded(Task.Result);

                    if (isLoaded != null)
                    {
                        isLoaded.Execute(pData);
                    }
                });
            }
            catch (System.Exception e)
            {
                Debug.LogError("Firebase reload error " + e.Message);
            }

        }

        /// <summary>
        /// Records the like locally on the active friend, then writes "+" at users/&lt;active
        /// id&gt;/likes/like_&lt;current id&gt;. With active "B" and current "A", that is
        /// users/B/likes/like_A.
        /// </summary>
        public static void SetLike()
        {
            if (PlayerCreated == false)
            {
                return;
            }

            try
            {
                SocialManager.ActiveFriend.AddLike(SocialManager.player.FaceBookID);
                FBAuth.reference.Child("users/" + Player.Active.UserId + "/likes/" + FBAuth.GetLikeTag(Player.Current.UserId)).SetValueAsync("+");
            }
            catch (Exception e)
            {
                Debug.LogError("Firebase Error while save gift " + e.Message);
            }
        }

        /// <summary>
        /// Reads the active player's likes node and reports whether like_&lt;sourceId&gt; is
        /// present. When the profile is not ready, onLoaded is never called.
        /// </summary>
        public static void GetLike(string sourceId, Action<bool> onLoaded = null)
        {
            if (PlayerCreated == false)
            {
                return;
            }
            try
            {
                FBAuth.reference.Child("users/" + Player.Active.UserId + "/likes").GetValueAsync()
                            .ContinueWith(Task =>
                            {
                                DataSnapshot snapshot = Task.Result;

                                onLoaded.Execute(snapshot.HasChild(GetLikeTag(sourceId)));
                            });
            }
            catch (Exception e)
            {
                Debug.LogError("Firebase Error while save like " + e.Message);
            }
        }

        /// <summary>
        /// Offline, only the entity id is added to OfflineRequests and nothing is written.
        /// </summary>
        public static void SetGiftRequest(string pEntityID, JsonArray pSerializedItems)
        {
            if (PlayerCreated == false)
            {
                FireBaseSettings.Instance.OfflineRequests.Add(pEntityID);
                return;
            }

            // Builds a request from the current Unix time, the items, the entity id, state Request
            // and an empty sender, and writes it as one node at the player's gifts/<entity>.
            JsonObject Data = new JsonObject();
            Data.Add("date", Tools.Clocks.UnixTime);
            Data.Add("items", pSerializedItems);
            Data.Add("entity", pEntityID);
            Data.Add("state", (byte)RequestState.Request);
            Data.Add("sender", string.Empty);

            try
            {
                FBAuth.reference.Child("users/" + SocialManager.player.FaceBookID + "/gifts/" + pEntityID).SetRawJsonValueAsync(Data.ToString());
            }
            catch (System.Exception e)
            {
                Debug.LogError("Firebase Error while save gift " + e.Message);
            }
        }


        /// <summary>
        /// Removes the player's own request node. Unlike SetGiftRequest, nothing is recorded when
        /// the profile is not ready.
        /// </summary>
        public static void ClearRequest(string pEntityID)
        {
            if (PlayerCreated == false)
            {
                return;
            }

            try
            {
                FBAuth.reference.Child("users/" + SocialManager.player.FaceBookID + "/gifts/" + pEntityID).RemoveValueAsync();
            }
            catch (System.Exception e)
            {
                Debug.LogError("Firebase Error while delete gift " + e.Message);
            }
        }

        /// <summary>
        /// Has no PlayerCreated check, so it relies on reference being set. It writes the gift into
        /// the friend's node with this player as sender and state Request, then sets state to Sent
        /// after that write, then calls onApplied. For friend F and entity E, the node is
        /// users/F/gifts/E.
        /// </summary>
        public static void ApplyGift(string pFriendID, string pEntityID, Action onApplied = null)
        {
            try
            {
                JsonObject Data = new JsonObject();
                Data.Set("date", Tools.Clocks.UnixTime);
                Data.Set("sender", SocialManager.id);
                Data.Set("entity", pEntityID);
                Data.Set("state", (int)RequestState.Request);

                reference.Child("users/" + pFriendID + "/gifts/" + pEntityID).SetRawJsonValueAsync(Data.ToJson()).ContinueWith(Task =>
                {
                    reference.Child("users/" + pFriendID + "/gifts/" + pEntityID + "/state").SetValueAsync((int)RequestState.Sent).ContinueWith(task2 =>
                    {
                        if(onApplied != null)
                        {
                            onApplied.Execute();
                        }
                    });
                });
            }
            catch (System.Exception e)
            {
                Debug.LogError("Firebase Error while send gift " + e.Message);
            }
        }

        /// <summary>
        /// Only hooks token delivery; an exception while hooking is logged and not rethrown.
        /// </summary>
        public void StartNotifications()
        {
            try
            {
                FirebaseMessaging.TokenReceived += OnTokenReceived;
            }
            catch (System.Exception e)
            {
                Debug.LogError("Invites initialization error " + e.Message);
            }
        }
        /// <summary>
        /// An empty token keeps the previous one, but UpdateToken runs either way.
        /// </summary>
        public void OnTokenReceived(object sender, TokenReceivedEventArgs pToken)
        {
            if (string.IsNullOrEmpty(pToken.Token) == false)
            {
                token = pToken.Token;
            }
            UpdateToken();
        }
    }
}
