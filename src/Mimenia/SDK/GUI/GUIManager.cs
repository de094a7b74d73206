/*
 * Tracks the screen size: Awake records it, and each Update compares Screen.width and height with
 * the stored pair, re-measuring and raising OnDimentionChangeGlobal when either differs.
 * isLandscape is true only when width exceeds height, so a square screen counts as portrait and
 * 720x1280 gives false.
 */
using System;
using UnityEngine;

namespace Mimenia.SDK.GUI
{
    /// <summary>
    /// Watches the screen's size and tells the listeners when it changes.
    /// </summary>
    public class GUIManager : MonoBehaviour
    {
        public static bool isLandscape { get; private set; }
        public static event Action OnDimentionChangeGlobal;

        int width;
        int height;

        void Awake()
        {
            Measure();
        }

        void Update()
        {
            if (Screen.width != width || Screen.height != height)
            {
                Measure();
                OnDimentionChangeGlobal.Execute();
            }
        }

        void Measure()
        {
            width = Screen.width;
            height = Screen.height;
            isLandscape = width > height;
        }
    }
}
