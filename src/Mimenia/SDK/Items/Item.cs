namespace Mimenia.SDK.Items
{
    /// <summary>
    /// A count of one item kind.
    /// </summary>
    public class Item
    {
        public int Id { get; set; }
        public int Count { get; set; }

        public Item(int pId, int pCount)
        {
            Id = pId;
            Count = pCount;
        }
    }
}
