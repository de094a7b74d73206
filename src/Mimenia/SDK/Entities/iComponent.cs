/*
 * Defines what a component type must provide: lifecycle calls, and editor-side creation,
 * duplication and removal of settings objects tied to database entries. It also creates per-entity
 * data objects, which it can subscribe and unsubscribe, and looks up default or per-category
 * settings by string key.
 */
using System.Collections.Generic;
using JetBrains.Annotations;
using UnityEngine;

namespace Mimenia.SDK.Entities
{
    public interface iComponent
    {
        void OnCreate  ();
        void Init      ();
        void Update    ();
        void ForceUpdate();

        // Editor
        iComponentSettings DuplicateSettings([NotNull]iComponentSettings _setting, [NotNull]DatabaseEntry _entry);
        /// <summary>
        /// JetBrains NotNull marks the entry, database and category key as required, but it only
        /// informs code analysis and adds no runtime check.
        /// </summary>
        iComponentSettings MakeSettings      ([NotNull]DatabaseEntry _data, [NotNull]Database _db, [NotNull] string _categoryKey);
        void RemoveSettings    (  iComponentSettings _settings);

        iComponentData MakeData(EntityBase _entity);
        void Subscribe  (iComponentData _data);
        void Unsubscribe(iComponentData _data);

        iComponentSettings GetDefaults();
        iComponentSettings GetDefaults(string _key);
        void ClearDefaults(string _key);

        List<iComponentSettings> GetSettings();
        List<iComponentSettings> GetSettings(string _categoryKey);

        string NameShort();
        string NameFull ();
    }
}
