using UnityEngine;

namespace Pathfinding
{
    /// <summary>
    /// Opposites are paired: UP/DOWN are 0/1 and LEFT/RIGHT are 2/3, so the opposite of d is d ^ 1.
    /// </summary>
    public enum Direction : byte
    {
        /// <summary>   North. </summary>
        UP ,
        /// <summary>   South. </summary>
        DOWN ,
        /// <summary>   West. </summary>
        LEFT ,
        /// <summary>   East. </summary>
        RIGHT 
    }


    public delegate void GraphNodeDelegate ( GraphNode node );

    /** Delegate with a bool return value. */
    public delegate bool GraphNodeDelegateCancelable ( GraphNode node );
}
