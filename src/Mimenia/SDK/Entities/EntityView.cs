/*
 * Declares an empty MonoBehaviour with no fields or messages of its own.
 */
using UnityEngine;

namespace Mimenia.SDK.Entities
{
    public class EntityView : MonoBehaviour
    {
    }
}
