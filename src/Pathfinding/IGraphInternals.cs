using System.Collections.Generic;
using UnityEngine;


namespace Pathfinding
{
    /** Internal methods for calculating areas.
     * Not intended for normal use
     * \astarpro
     */
    public interface IUpdatableGraph {
        void UpdateArea (GraphUpdateObject o);
        /// <summary>
        /// UpdateAreaInit runs on the Unity thread before UpdateArea. When CanUpdateAsync permits,
        /// UpdateArea may run off that thread and must then avoid Unity APIs.
        /// </summary>
        void UpdateAreaInit ( GraphUpdateObject o );
        GraphUpdateThreading CanUpdateAsync ( GraphUpdateObject o );
    }

    /** Internal methods for building navmesh areas.
     * Not intended for normal use
     * \astarpro
     */
    public interface INavmesh {
        void GetNodes (GraphNodeDelegateCancelable del);
     }

    /** Internal methods for calculating areas and paths with linecasts.
     * Not intended for normal use
     * \astarpro
     */
    public interface IRaycastableGraph {
        /// <summary>
        /// Returns true when something blocks the line between start and end, not when the line is
        /// clear.
        /// </summary>
        bool Linecast(Vector3 start, Vector3 end);
        bool Linecast(Vector3 start, Vector3 end, GraphNode hint);
        /// <summary>
        /// hint is a node near start that skips the start lookup; hit reports where the line was
        /// blocked.
        /// </summary>
        bool Linecast(Vector3 start, Vector3 end, GraphNode hint, out GraphHitInfo hit);
        /// <summary>
        /// trace, if given, receives the nodes the line passes through.
        /// </summary>
        bool Linecast(Vector3 start, Vector3 end, GraphNode hint, out GraphHitInfo hit, List<GraphNode> trace);
    }

    /** Internal methods for calculating funnel modifications */
    public interface IFunnelGraph {
        /** Used internally by funnel modifier to build a corridor */
        void BuildFunnelCorridor (List<GraphNode> path, int sIndex, int eIndex, List<Vector3> left, List<Vector3> right);

        /** Used internally by funnel modifier to build a corridor */
        void AddPortal (GraphNode n1, GraphNode n2, List<Vector3> left, List<Vector3> right);
    }
}
