/*
 * Bridges Unity code and a Firebase client in the hosting web page. Outgoing requests leave
 * through FBAMsg as JavaScript calls, and replies enter through ExtMessage, UserGot and MakeEvent.
 * Each read or write registers its DataSnapshot in a list, so a later reply can be matched back to
 * it by path. Event subscriptions are kept per path and action, and incoming events are turned
 * into ChildChangedEventArgs for that listener. One instance survives scene loads, and the user is
 * requested at Start and filled in by UserGot.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using SimpleJSON;

namespace Mimenia.SDK.FireBase
{
    public class FirebaseUser
    {
        public string UserId;
        public string Token;
        public string PhotoUrl;
    }

    public class TokenReceivedEventArgs
    {
        public string Token;
    }

    public class DatabaseReference : MonoBehaviour
    {
        
        /// <summary>
        /// Set by the first instance to wake; any later copy destroys its own GameObject.
        /// </summary>
        public static DatabaseReference instance;

        /// <summary>
        /// Created lazily by the user getter or by UserGot; its fields stay empty until UserGot
        /// runs.
        /// </summary>
        FirebaseUser _user = null;

        Dictionary<string, FBEventName> _names = null;

        public FirebaseUser user
        {
            get
            {
                if (_user == null)
                    _user = new FirebaseUser();
                // Each read while UserId is empty sends another GetUser request. The answer comes
                // later through UserGot, so this read still returns the empty fields.
                if (string.IsNullOrEmpty(_user.UserId))
                    FBAMsg(string.Empty, string.Empty, "GetUser");
                return _user;
            }
        }

        void Awake()
        {
            if (instance == null)
            {
                instance = this;
                // Keeps the snapshot registry and the listeners alive across scene loads.
                DontDestroyOnLoad(this);
            }
            else
            {
                Destroy(gameObject);
            }
        }

        void Start()
        {
            // The answer arrives asynchronously through UserGot.
            FBAMsg(string.Empty, string.Empty, "GetUser");
        }

        public DataSnapshot Child(string pPath)
        {
            // Only builds a snapshot for the path; nothing is sent or registered until one of the
            // Async calls uses it.
            return new DataSnapshot { path = pPath };
        }

        /// <summary>
        /// Обновляет ак данные в базе
        /// </summary>
        public void SetValueAsync(DataSnapshot pSnap, string pVal)
        {
            // Registering the snapshot lets ExtMessage route the reply for this path back to it.
            if (!Extensions.Contains(data, pSnap))
                data.Add(pSnap);
            FBAMsg(pSnap.path, pVal, "FBASet");
        }

        /// <summary>
        /// Обновляет ак данные в базе
        /// </summary>
        public void SetRawJsonValueAsync(DataSnapshot pSnap, string pVal)
        {
            if (!Extensions.Contains(data, pSnap))
                data.Add(pSnap);
            FBAMsg(pSnap.path, pVal, "FBASetr");
        }

        /// <summary>
        /// Получает ак данные из базы
        /// </summary>
        public void GetValueAsync(DataSnapshot pSnap, string pPath)
        {
            if (!Extensions.Contains(data, pSnap))
                data.Add(pSnap);
            // Sends pPath as the message body to the external receiver "FBAMsg".
            FBAMsg(pSnap.path, pPath, "FBAMsg");
        }

        /// <summary>
        /// Gains each snapshot not already present; nothing here removes entries.
        /// </summary>
        private List<DataSnapshot> data = new List<DataSnapshot>();

        /// <summary>
        /// Tries the trimmed path first, then the same path under "users/" with doubled slashes
        /// collapsed, so "/42" matches a snapshot stored as "users/42". The newest snapshot
        /// registered for the path takes the reply.
        /// </summary>
        DataSnapshot getSnap(string pPath)
        {
            pPath = pPath.Trim();
            DataSnapshot r = data.FindLast(f => f.path.Equals(pPath));
            if (r == null)
            {
                pPath = ("users/" + pPath).Replace("//","/");
                r = data.FindLast(f => f.path.Equals(pPath));
            }
            return r;
        }

        public void ExtMessage(string obj)
        {
            // The separator is four double-quote characters. For example, "users/42" followed by
            // the separator and then "7" gives the path "users/42" and the value "7".
            int n = obj.IndexOf("\"\"\"\"");
            string path = obj.Substring(0, n);
            string val = obj.Substring(n + 4, obj.Length - n - 4);
            DataSnapshot r = getSnap(path);
            if (r != null)
                r.GotData(val);
        }

        public void UserGot(string pData)
        {
            if (_user == null)
                _user = new FirebaseUser();
            JsonObject j = JsonObject.FromJson(pData);
            // Missing keys fall back to an empty string.
            _user.UserId = JSONHelper.Get<string>(j, "userID", string.Empty);
            _user.Token = JSONHelper.Get<string>(j, "token", string.Empty);
        }

        #region Message Proxy

        public static void FBAMsg(string pPath, string pMessage, string pReciever = "FBAMsg")
        {
            // Calls the page's JavaScript function named pReciever with the path and message as
            // its two arguments; no result comes back.
            Application.ExternalCall(pReciever, pPath, pMessage);
        }

        #endregion Message Proxy

        #region Events

        private List<EventListener> listeners = new List<EventListener>();

        EventListener GetListener(string pPath, FBEventName pAction, bool _add = false)
        {
            // Matching on both action and path lets one path hold a separate listener for each
            // action.
            EventListener m = listeners.Find(e => e.Action.Equals(pAction) && e.Path.Equals(pPath));
            if (m != null || !_add)
                return m;
            m = new EventListener();
            // Subscribe is sent only when a new entry is created, so repeated adds for the same
            // pair just attach more handlers.
            FBAMsg(pPath, pAction.ToString(), "Subscribe");
            m.Path = pPath;
            m.Action = pAction;
            listeners.Add(m);
            return m;
        }

        public void AddEventListener(string pPath, FBEventName pAction, Action<object, ChildChangedEventArgs> pEvent)
        {
            EventListener m = GetListener(pPath, pAction, true);
            m.Events += pEvent;
        }

        public void RemoveEventListener(string pPath, FBEventName pAction, Action<object, ChildChangedEventArgs> pEvent)
        {
            // Without _add, a missing pair is not created. An existing entry stays in the list
            // even after its last handler is removed.
            EventListener m = GetListener(pPath, pAction);
            if (m != null)
                m.Events -= pEvent;
        }
        #endregion Events

        FBEventName getFBEventName(string pName)
        {
            if (_names == null)
            {
                _names = new Dictionary<string, FBEventName>();
                foreach (FBEventName action in Enum.GetValues(typeof(FBEventName)))
                    _names.Add(action.ToString(), action);
            }
            // An action name that is not an FBEventName member throws KeyNotFoundException.
            return _names[pName];
        }

        string userPlace(string pPlace)
        {
            // For example, "app/users/42/score" becomes "users/42/score"; a place without "users/"
            // passes through unchanged.
            int n = pPlace.IndexOf("users/");
            if (n >= 0)
                return pPlace.Substring(n, pPlace.Length - n);
            else
                return pPlace;
        }

        public void MakeEvent(string pData)
        {
            JsonObject j = JsonObject.FromJson(pData);
            string path = JSONHelper.Get<string>(j, "path");
            FBEventName action = getFBEventName(JSONHelper.Get<string>(j, "action"));
            // An event for a path and action pair with no registered listener is dropped.
            EventListener m = GetListener(path, action);
            if (m != null)
            {
                string place = JSONHelper.Get<string>(j, "place");
                DataSnapshot data = new DataSnapshot();
                object d = null;
                j.TryGetValue("data", out d);
                // Object data is parsed into the snapshot, any other value is kept as its string
                // form, and a missing or null value, as in a removal, leaves the snapshot empty.
                if (d != null && d.GetType().Name == "JsonObject")
                    data.Init(JSONHelper.Get<JsonObject>(j, "data"));
                else if (d != null)
                    data.Value = d.ToString();
                data.path = userPlace(place);
                ChildChangedEventArgs e = new ChildChangedEventArgs();
                e.Snapshot = data;
                m.Exec(e);
            }
        }
    }
}
