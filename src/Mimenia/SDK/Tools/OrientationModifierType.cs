/*
 * Byte enum of orientation tool modes; None is zero, then Off, On, Move, Resize, MovePivot and
 * Rotation.
 */
using UnityEngine;

namespace Mimenia.SDK.Tools
{
    public enum OrientationModifierType : byte
    {
        None,
        Off,
        On,
        Move,
        Resize,
        MovePivot,
        Rotation
    }
}
