using System;
using System.Collections.Generic;
using Mimenia.SDK.Entities;

namespace Mimenia.SDK
{
    /// <summary>
    /// A player's town. Current is the player on this device; Active is the town on screen, which
    /// is another player's while visiting.
    /// </summary>
    public class Player
    {
        public static Player Current;
        public static Player Active;

        /// <summary>
        /// Raised with true when a player's loading ends.
        /// </summary>
        public static event Action<Player, bool> OnAfterLoaded;
        public static event Action<Player> OnLevelUp;

        /// <summary>
        /// The Facebook id, which keys the player's node under users/.
        /// </summary>
        public string UserId;
        public int Population;
        /// <summary>
        /// Item counts by item id.
        /// </summary>
        public readonly Dictionary<int, int> Items = new Dictionary<int, int>();
        public readonly EntityCollection Entities = new EntityCollection();

        bool _loaded;
        int _level = 1;

        public bool Loaded
        {
            get { return _loaded; }
            set
            {
                _loaded = value;
                if (value)
                    OnAfterLoaded.Execute(this, true);
            }
        }

        /// <summary>
        /// Raises OnLevelUp when the level rises.
        /// </summary>
        public int level
        {
            get { return _level; }
            set
            {
                bool up = value > _level;
                _level = value;
                if (up)
                    OnLevelUp.Execute(this);
            }
        }

        public bool IsCurrent()
        {
            return this == Current;
        }
    }
}
