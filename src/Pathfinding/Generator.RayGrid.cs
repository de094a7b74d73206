/*
 * Collider shape with fixed numbers 0 to 2, plus the ray direction: up, down or both.
 */
using UnityEngine;


namespace Pathfinding
{
    public enum ColliderType { Sphere = 0, Capsule = 1, Ray = 2}


    public enum RayDirection  { Up, Down, Both }
}
