/*
 * Declares two GUI contracts: a drop target that exposes its object, its animator and the animator
 * trigger name, and a window that reports the entities it targets.
 */
using Mimenia.SDK.Entities;
using UnityEngine;

namespace Mimenia.SDK.GUI
{
    /// <summary>
    /// Interface for drop targets
    /// </summary>
    public interface IDropTarget
    {

        GameObject GetTarget();
        Animator GetAnimator();
        string GetAnimatorDropTriggerName();
    }

    public interface ITargetedWindow  
    {
        EntityBase[] GetTargets();
    }
}
