
/*
 * Names follow Firebase Realtime Database event types: value plus child added, changed, removed
 * and moved.
 */
namespace Mimenia.SDK.FireBase
{
    public enum FBEventName : byte
    {
        none,

        value,
        child_added,
        child_changed,
        child_removed,
        child_moved
    }
}
