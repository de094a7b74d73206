/*
 * Keeps a zoom level as a plain stored value. Each frame it moves the camera over a followed
 * transform's x and y while keeping the camera's own z. Awake publishes the latest instance in the
 * static field.
 */
using UnityEngine;

public class GameCamera : MonoBehaviour
{
    public enum ZoomLevel
    {
        NEAR,
        MID,
        FAR
    }

    public static GameCamera instance;

    public ZoomLevel zoom;
    private Transform target;

    void Awake()
    {
        instance = this;
    }

    public void Zoom(ZoomLevel _level)
    {
        zoom = _level;
    }

    /// <summary>
    /// Keeps the camera over the target, at its own height.
    /// </summary>
    public void Follow(Transform _target)
    {
        target = _target;
    }

    void Update()
    {
        if (target)
            transform.position = new Vector3(target.position.x, target.position.y, transform.position.z);
    }
}
