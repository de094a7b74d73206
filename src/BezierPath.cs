using UnityEngine;

/// <summary>
/// A route through scene nodes; the indexer gives a node's position.
/// </summary>
public class BezierPath : MonoBehaviour
{
    public Transform[] nodes;

    public int count
    {
        get { return nodes.Length; }
    }

    public Vector3 this[int _index]
    {
        get { return nodes[_index].position; }
    }
}
