// Stand-in for the web page that holds the Firebase database: an in-memory JSON tree behind the
// page functions the game calls, answering through SendMessage as the page would.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Firebase.Auth;
using Mimenia.SDK.FireBase;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace Firebase.Database
{
    /// <summary>
    /// Stands in for the page that hosts the Firebase database: an in-memory JSON tree whose
    /// functions, registered in Application.ExternalFunctions, answer through SendMessage to the
    /// DatabaseReference object.
    /// </summary>
    public class DatabasePage
    {
        /// <summary>The name of the scene object that holds the DatabaseReference; replies go to it.</summary>
        public const string Receiver = "DatabaseReference";

        readonly object gate = new object();
        readonly JObject root = new JObject();
        readonly List<string[]> subscriptions = new List<string[]>();

        /// <summary>Opens the page: registers its functions for Application.ExternalCall.</summary>
        public DatabasePage()
        {
            Application.ExternalFunctions["GetUser"] = args => GetUser();
            Application.ExternalFunctions["FBASet"] = args => Write((string)args[0], new JValue((string)args[1]));
            Application.ExternalFunctions["FBASetr"] = args => Write((string)args[0], Parse((string)args[1]));
            Application.ExternalFunctions["FBAMsg"] = args => Send("ExtMessage", args[0] + "\"\"\"\"" + Read((string)args[0]));
            // A new subscription gets no events for children already present, whereas Firebase
            // fires child_added once for each existing child when a listener is attached.
            Application.ExternalFunctions["Subscribe"] = args => subscriptions.Add(new[] { (string)args[0], (string)args[1] });
        }

        /// <summary>The JSON stored at the path; "null" where nothing is.</summary>
        public string Read(string path)
        {
            lock (gate)
            {
                JToken node = Node(root, path);
                return node == null ? "null" : node.ToString(Formatting.None);
            }
        }

        void GetUser()
        {
            FirebaseUser user = FirebaseAuth.DefaultInstance.CurrentUser ?? new FirebaseUser();
            Send("UserGot", new JObject { ["userID"] = user.UserId ?? "", ["token"] = user.Token ?? "" }.ToString(Formatting.None));
        }

        /// <summary>Stores the value at the path; null removes the node, as Firebase does.</summary>
        void Write(string path, JToken value)
        {
            List<string> events = new List<string>();
            lock (gate)
            {
                JObject before = (JObject)root.DeepClone();
                string[] keys = Keys(path);
                JObject parent = root;
                for (int i = 0; i < keys.Length - 1 && parent != null; i++)
                {
                    if (!(parent[keys[i]] is JObject) && value.Type != JTokenType.Null)
                    {
                        parent[keys[i]] = new JObject();
                    }
                    parent = parent[keys[i]] as JObject;
                }
                if (value.Type != JTokenType.Null)
                {
                    parent[keys[keys.Length - 1]] = value;
                }
                else if (parent != null)
                {
                    // Removing the last child leaves an empty object behind, which Read returns as
                    // {}. Firebase keeps no empty nodes and would report that parent as absent.
                    parent.Remove(keys[keys.Length - 1]);
                }
                foreach (string[] subscription in subscriptions)
                {
                    events.AddRange(Events(before, keys, subscription[0], subscription[1]));
                }
            }
            foreach (string e in events)
            {
                Send("MakeEvent", e);
            }
        }

        /// <summary>An event for each direct child of the subscribed path that the write at keys added, changed or removed.</summary>
        IEnumerable<string> Events(JObject before, string[] keys, string path, string action)
        {
            string[] watched = Keys(path);
            IEnumerable<string> touched;
            if (keys.Length > watched.Length && watched.SequenceEqual(keys.Take(watched.Length)))
            {
                touched = new[] { keys[watched.Length] };
            }
            else if (keys.SequenceEqual(watched.Take(keys.Length)))
            {
                touched = Children(Node(before, path)).Union(Children(Node(root, path)));
            }
            else
            {
                yield break;
            }
            foreach (string key in touched.ToList())
            {
                JToken old = Node(before, path + "/" + key);
                JToken now = Node(root, path + "/" + key);
                string happened = old == null ? (now == null ? null : "child_added")
                    : now == null ? "child_removed" : JToken.DeepEquals(old, now) ? null : "child_changed";
                if (happened == action)
                {
                    yield return new JObject { ["path"] = path, ["action"] = action, ["place"] = path + "/" + key, ["data"] = (now ?? old).DeepClone() }.ToString(Formatting.None);
                }
            }
        }

        static IEnumerable<string> Children(JToken node)
        {
            JObject o = node as JObject;
            return o == null ? Enumerable.Empty<string>() : o.Properties().Select(p => p.Name);
        }

        static string[] Keys(string path)
        {
            return path.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
        }

        static JToken Node(JToken node, string path)
        {
            foreach (string key in Keys(path))
            {
                node = node is JObject ? node[key] : null;
            }
            return node;
        }

        static JToken Parse(string json)
        {
            using (JsonTextReader reader = new JsonTextReader(new StringReader(json)) { DateParseHandling = DateParseHandling.None })
            {
                return JToken.ReadFrom(reader);
            }
        }

        static void Send(string method, string value)
        {
            GameObject receiver = GameObject.Find(Receiver);
            if (receiver)
            {
                receiver.SendMessage(method, value);
            }
            else
            {
                Debug.LogError("The page found no " + Receiver + " for " + method);
            }
        }
    }
}
