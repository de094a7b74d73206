// Stand-in declarations for the pathfinding library's types that the vendored interfaces name; nothing of them is called.
namespace Pathfinding
{
    public class GraphNode
    {
    }

    public class GraphUpdateObject
    {
    }

    public enum GraphUpdateThreading
    {
        UnityThread
    }

    public struct GraphHitInfo
    {
    }
}
