/*
 * Payload for child events: the changed node's snapshot and error text.
 */
namespace Mimenia.SDK.FireBase
{
    public class ChildChangedEventArgs
    {
        public DataSnapshot Snapshot;
        public string DatabaseError;
    }
}
