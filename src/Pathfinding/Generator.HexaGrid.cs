using UnityEngine;

namespace Pathfinding
{
    /// <summary>
    ///     Number of neighbours each node connects to: 4, 8 or 6.
    /// </summary>
    public enum NumNeighbours
    {
        /// <summary>   Four connections. </summary>
        Four,
        /// <summary>   Eight connections. </summary>
        Eight,
        /// <summary>   6 connections. </summary>
        Six
    }
}
