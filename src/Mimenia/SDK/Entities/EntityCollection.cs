using System.Collections.Generic;

namespace Mimenia.SDK.Entities
{
    /// <summary>
    /// A player's entities.
    /// </summary>
    public class EntityCollection : List<EntityBase>
    {
        /// <summary>
        /// The first entity of type T, or null.
        /// </summary>
        public T GetEntity<T>() where T : EntityBase
        {
            return (T)Find(e => e is T);
        }
    }
}
