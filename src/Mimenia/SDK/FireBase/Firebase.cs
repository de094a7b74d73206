/*
 * Wraps parsed JSON for one database node, addressed by a slash-separated path, and offers a
 * task-like chain. Writes such as SetValueAsync hand the request to DatabaseReference.instance and
 * return the same snapshot, Result returns itself, and ContinueWith stores one callback that
 * LateTask runs two frames later. Child and Children build new snapshots whose path extends the
 * parent's path, keeping nested objects as JsonObject and everything else as text. Child events
 * are not stored on the snapshot; they are registered with DatabaseReference.instance under the
 * snapshot's path. EventListener pairs a path and an event name with handlers that Exec raises.
 */
#region using

using System.Collections.Generic;
using System.Linq;
using SimpleJSON;

namespace Mimenia.SDK.FireBase {
    using System.Collections;
    using System;
    using Tools;

    #endregion
    /// <summary>
    /// Groups the handlers for one path and event name; Exec raises them with a null sender.
    /// </summary>
    internal class EventListener {
        public string Path;
        public FBEventName Action;
        public event Action<object, ChildChangedEventArgs> Events;
        public void Exec(ChildChangedEventArgs pArg) {
            Events.Execute(null, pArg);
        }
    }
		
    /// <summary>
    /// Snapshot over a JsonObject, addressed by a slash-separated path; a missing child has
    /// neither data nor a value, so Exists is false.
    /// </summary>
    public class DataSnapshot {
        /// <summary>
        /// Last path segment. For "users/42/gifts" this is "gifts", and a path with no slash
        /// returns the whole path.
        /// </summary>
        public string Key {
            get {
                var names = path.Split ('/');
                return names [names.Length - 1];
            }
        }
        /// <summary>
        /// Second-to-last segment, "42" for "users/42/gifts". Empty when the path has a single
        /// segment.
        /// </summary>
        public string prevKey {
            get {
                var names = path.Split('/');
                if (names.Length > 1)
                {
                    return names [names.Length - 2];

                } else
                {
                    return string.Empty;
                }
            }
        }
        public void Init(string pData) {
            data = JsonObject.FromJson(pData);
        }
        public void Init(JsonObject pData) {
            data = pData;
        }
        JsonObject data;
        public string path;

        /// <summary>
        /// Looks up pName only as a direct key of this node's data, although the path is extended
        /// by plain concatenation.
        /// </summary>
        public DataSnapshot Child(string pName) {
            var snap = new DataSnapshot();
            snap.path = path + "/" + pName;
            if (data != null && data.ContainsKey(pName)) {
                object val = null;
                data.TryGetValue(pName, out val);
                // Nested objects stay as data; scalars and arrays become text Value.
                if (val.GetType().Name == "JsonObject") {
                    snap.data = JSONHelper.Get<JsonObject>(data, pName, null);
                } else {
                    snap.Value = val.ToString();
                }
            }

            return snap;
        }

        /// <summary>
        /// False both for a missing node and for an empty object.
        /// </summary>
        public bool HasChildren {
            get { return data != null && data.Count > 0; }
        }

        /// <summary>
        /// A null data yields an empty array rather than an error. Each child's path is the parent
        /// path plus "/" and its key.
        /// </summary>
        public DataSnapshot[] Children {
            get {
                var collection = new List<DataSnapshot> ();
                foreach (var itm in data ?? new JsonObject ()) {
                    var itmsnap = new DataSnapshot ();
                    if (itm.Value.GetType().Name == "JsonObject") {
                        itmsnap.data = JSONHelper.Get<JsonObject>(data, itm.Key, null);
                    } else {
                        itmsnap._value = itm.Value.ToString ();
                    }
                    itmsnap.path = path + "/" + itm.Key;
						
                    collection.Add (itmsnap);
                }

                return collection.ToArray ();
            }
        }

        /// <summary>
        /// The handler goes to DatabaseReference.instance keyed by path and event name, so the
        /// listener is tied to the path rather than to this object.
        /// </summary>
        public event Action<object, ChildChangedEventArgs> ChildChanged {
            add { DatabaseReference.instance.AddEventListener(path, FBEventName.child_changed, value); }
            remove { DatabaseReference.instance.RemoveEventListener(path, FBEventName.child_changed, value); }
        }

        public event Action<object, ChildChangedEventArgs> ChildAdded {
            add { DatabaseReference.instance.AddEventListener(path, FBEventName.child_added, value); }
            remove { DatabaseReference.instance.RemoveEventListener(path, FBEventName.child_added, value); }
        }

        public event Action<object, ChildChangedEventArgs> ChildRemoved {
            add { DatabaseReference.instance.AddEventListener(path, FBEventName.child_removed, value); }
            remove { DatabaseReference.instance.RemoveEventListener(path, FBEventName.child_removed, value); }
        }

        /// <summary>
        /// Returns itself so callbacks can read Task.Result the same way they would on a task.
        /// </summary>
        public DataSnapshot Result {
            get {
                return this;
            }
        }

        /// <summary>
        /// A Value set to empty text still counts as existing, because only null is checked.
        /// </summary>
        public bool Exists { 
            get {
                return data != null || _value != null;
            }
        }

        string _value;

        /// <summary>
        /// When no non-empty text is stored, this falls back to the JSON text of data, or to empty
        /// text when data is also missing.
        /// </summary>
        public string Value {
            get {
                if (string.IsNullOrEmpty (_value))
                {
                    return data == null ? string.Empty : data.ToString ();
                }
                return _value;
            }
            set {
                _value = value;
            }
        }

        public bool HasChild(string pName) {
            return data != null && data.ContainsKey(pName);
        }

        /// <summary>
        /// Nested nodes come back as JSON; scalar nodes come back as their stored text.
        /// </summary>
        public string GetRawJsonValue() {
            return data != null ? data.ToJson() : Value;
        }

        /// <summary>
        /// The write is handed off before LateTask starts. The coroutine yields before running the
        /// callback, so a ContinueWith chained on the returned snapshot is stored in time.
        /// </summary>
        public DataSnapshot SetRawJsonValueAsync(string pData) {
            DatabaseReference.instance.SetRawJsonValueAsync(this, pData);
            DatabaseReference.instance.StartCoroutine(LateTask());
            return this;
        }

        public DataSnapshot SetValueAsync(string pData) {
            DatabaseReference.instance.SetValueAsync(this, pData);
            DatabaseReference.instance.StartCoroutine(LateTask());
            return this;
        }

        public DataSnapshot SetValueAsync(int pData) {
            DatabaseReference.instance.SetValueAsync(this, pData.ToString());
            DatabaseReference.instance.StartCoroutine(LateTask());
            return this;
        }

        /// <summary>
        /// Starts no LateTask itself; the callback runs only once GotData is called with the
        /// result.
        /// </summary>
        public DataSnapshot GetValueAsync(string pPath = "") {
            DatabaseReference.instance.GetValueAsync(this, pPath);
            return this;
        }

        /// <summary>
        /// Writes null, which removes the node, then fires the continuation.
        /// </summary>
        public DataSnapshot RemoveValueAsync(string pPath = "") {
            DatabaseReference.instance.SetRawJsonValueAsync(this, "null");
            DatabaseReference.instance.StartCoroutine(LateTask());
            return this;
        }

        /// <summary>
        /// Parses the reply text, then continues in the JsonObject overload.
        /// </summary>
        public void GotData(string pData) {
            data = JsonObject.FromJson(pData);
            GotData(data);
        }

        /// <summary>
        /// Lifts the snapshot one level. Path "users/7/gifts/g1" with data D becomes path
        /// "users/7/gifts" with data {"g1": D}.
        /// </summary>
        void MoveUp() {
            var names = path.Split('/');
            var key = names [names.Length - 1];
            path = names [0];
            for (int i = 1; i < names.Length - 1; i++) {
                path += "/" + names [i];
            }
            var n = new JsonObject();
            n.Add(key, data);
            data = n;

        }

        public void GotData(JsonObject pData) {
            data = pData;
            // A read of one gift is wrapped into its gifts parent, so readers see the same shape
            // as a read of the whole gifts node.
            if (prevKey == "gifts") {
                MoveUp();
            }
            DatabaseReference.instance.StartCoroutine(LateTask());
        }

        /// <summary>
        /// Waits two frames, runs the stored callback with this snapshot, then clears it.
        /// </summary>
        IEnumerator LateTask() {
            yield return null;
            yield return null;

            task.Execute (this);
            task = null;
        }


        /// <summary>
        /// Only one callback is kept; a second ContinueWith replaces the first.
        /// </summary>
        Action<DataSnapshot> task;

        public void ContinueWith(Action<DataSnapshot> Task) {
            task = Task;
        }
    }
}
