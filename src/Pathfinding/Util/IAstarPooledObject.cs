namespace Pathfinding.Util {

    /** Interface for objects which can be pooled */
    public interface IAstarPooledObject {
        /// <summary>
        /// Called as the object goes back into the pool. Reset its state here so the next user gets
        /// it fresh.
        /// </summary>
        void OnEnterPool();
    }
}
