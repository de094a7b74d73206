/*
 * Describes a component settings object that is bound to a database entry and a category key. It
 * has editor GUI hooks, init and destroy calls, and flags for whether per-entity unique settings
 * are allowed or present.
 */
using JetBrains.Annotations;
using UnityEngine;

namespace Mimenia.SDK.Entities
{
    public interface iComponentSettings
    {
        DatabaseEntry Data { get; }
        bool AllowUniqueSettings { get; }
        bool GotUniqueSettings   { get; }

        void OnCategoryGUI ();
        void OnDatabaseGUI ();
        void OnGUIChanged  ();

        void Init(iComponent _owner, DatabaseEntry _data, string _categoryKey);
        void Destroy();

        string GetCategory();

    }
}
