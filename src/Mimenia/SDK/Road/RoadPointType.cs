/*
 * Encodes a road tile's connections as bits: Left 1, Right 2, Top 4 and Bottom 8. Crossings,
 * straight lines and turns are ORs of these bits.
 */
using UnityEngine;
using Mimenia.SDK.Entities;
using SimpleJSON;
using Pathfinding;

namespace Mimenia.SDK.Road {
    /// <summary>
    /// Corresponds to the type of intersection.
    /// </summary>
    public enum RoadPointType
    {
        None = 0,
        Left = 0x01,
        Right = 0x02,
        Top = 0x04,
        Bottom = 0x08,
        /// <summary>
        /// All four bits give 1|2|4|8 = 15. As another example, TurnRT is Right|Top = 2|4 = 6.
        /// </summary>
        Cross4 = Left | Right | Top | Bottom,
        CrossRLT = Right | Left | Top,
        CrossRLB = Right | Left | Bottom,
        CrossLTB = Left | Top | Bottom,
        CrossRTB = Right | Top | Bottom,
        LineLR = Left | Right,
        LineUD = Top | Bottom,
        TurnLT = Left | Top,
        TurnRT = Right | Top,
        TurnRB = Right | Bottom,
        TurnLB = Left | Bottom,
        // Railway crossing a road
        CrossRailway = 0x10,
        /// <summary>
        /// These values count upward rather than combining bits. CrossLeft 0x11 and CrossRight 0x12
        /// match CrossRailway with Left or Right, but CrossTop 0x13 is 16|2|1, not
        /// CrossRailway|Top.
        /// </summary>
        CrossLeft = 0x11,
        CrossRight = 0x12,
        CrossTop = 0x13,
        CrossBottom = 0x14,
        CrossLR = 0x15,
        CrossTB = 0x16
    }

}
