/*
 * Node tags backed by uint and numbered explicitly from 0 (basic ground) to 4 (cross path).
 */
namespace Pathfinding
{
    public enum NodeTag : uint
    {
        BASIC_GROUND    = 0,
        ROAD            = 1,
        SIDEWALK        = 2,
        PATH            = 3,
        CROSS_PATH      = 4
    }
}
