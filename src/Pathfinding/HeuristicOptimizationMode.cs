/*
 * Modes are numbered explicitly 0 to 3, so stored values stay fixed if members are reordered.
 */
namespace Pathfinding
{
    public enum HeuristicOptimizationMode {
        None = 0,
        Random = 1,
        RandomSpreadOut = 2,
        Custom = 3
    };
}
