using UnityEngine;

public abstract class ClickerObjectBase : MonoBehaviour
{
    /// <summary>
    /// Places the named effect at the position. The effect's art is missing: a blank object
    /// stands in for it.
    /// </summary>
    public static void PlayPuff(Vector3 _position, string _name)
    {
        GameObject puff = new GameObject(_name);
        puff.transform.position = _position;
    }
}
