using Mimenia.SDK.Entities;
using Mimenia.SDK.Items;

public class EntityRailway : EntityBase
{
    /// <summary>
    /// An item a vehicle asks the player for.
    /// </summary>
    public class Request
    {
        public Item Item;
        public bool IsComplete;
    }
}
