using System.Collections.Generic;
using UnityEngine;

namespace Mimenia.SDK.FireBase
{
    public class FireBaseSettings : ScriptableObject
    {
        static FireBaseSettings _instance;

        public static FireBaseSettings Instance
        {
            get
            {
                if (_instance == null)
                    _instance = CreateInstance<FireBaseSettings>();
                return _instance;
            }
        }

        /// <summary>
        /// Entity ids of gift requests made before the player was signed in.
        /// </summary>
        public List<string> OfflineRequests = new List<string>();
    }
}
