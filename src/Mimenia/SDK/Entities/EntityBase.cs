/*
 * Keeps a Selected flag that only OnSelect, which subclasses may override, can set.
 */
namespace Mimenia.SDK.Entities
{
    public class EntityBase
    {
        public bool Selected { get; private set; }

        public virtual void OnSelect(bool _select)
        {
            Selected = _select;
        }
    }
}
