/*
 * Declares an empty ScriptableObject type, with no fields or methods of its own.
 */
using UnityEngine;

namespace Data
{
    public class UnitDatabase : ScriptableObject
    {
    }
}
