/*
 * Describes the per-entity state of a component. It links back to its entity, its owning component
 * and its settings, and serializes to a JSON object. It receives per-second and per-frame updates,
 * view enable and disable calls, and state changes passed as a byte index.
 */
using JetBrains.Annotations;
using SimpleJSON;
using UnityEngine;

namespace Mimenia.SDK.Entities
{
    public interface iComponentData : ISerializable<JsonObject>
    {
        EntityBase Entity { get; }
        iComponent GetOwner { get; }
        iComponentSettings GetSettings { get; }

        void Init    (EntityBase _entity, iComponent _component );
        void Destroy ();
        void UpdateSecond(float _delta);
        void UpdateFrame ();

        void OnViewEnable (EntityView _viewObject);
        void OnViewDisable();

        void OnEditorGUI   ();

        void OnStateChanged(byte _stateIndex);

        string NameShort();
    }
}
