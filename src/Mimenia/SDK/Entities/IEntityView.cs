namespace Mimenia.SDK.Entities
{
    /// <summary>
    /// A scene object that shows an entity.
    /// </summary>
    public interface IEntityView
    {
        void Init(EntityBase _base, EntityData _data);
    }
}
