/*
 * Declares the small value types an entity uses: an animation state that pairs a byte index with a
 * name, and byte-backed category, job, state, type and shop enums, each starting at a zero None or
 * NONE. A flags enum selects how often something updates.
 */
using System;

namespace Mimenia.SDK.Entities
{
    [Serializable]
    public struct AnimState
    {
        public byte Index;
        public string Name;
    }

    public enum EntityCategory : byte
    {
        None,

        House,
        Factory,
        Farm,
        Customer,
        Garbage,
        Clicker,
        Road,
        Decoration,
        Administration,
        Fence,
        Yard,
        Animal
    }

    public enum EntityJobCategory : byte
    {
        None,

        ItemCraft,
        ItemGrow,
        HeroRespawn
    }

    public enum EntityState : byte
    {
        NONE,

        BUILD,
        UPGRADE,
        IDLE,
        PRODUCE,
        MOVE,
        ATTACK,
        BROKEN,
        STATIC
    }

    public enum EntityType : byte
    {
        NONE,

        STORAGE,
        TOWER
    }

    public enum ShopCategory : byte
    {
        NONE,

        GARBAGE,
        BUILDINGS,
        UNITS
    }

    [Flags]
    public enum UpdateEvent
    {
        Noone     = 0,
        PerFrame  = 1,
        PerSecond = 2
    }
}
