/*
 * Defines item categories, the ways an item change can be displayed, and how an item count is
 * checked. It also declares the delegate shapes for item-change callbacks. The Global variants add
 * the Player first. The Visual variants replace the statistic tag with the shown GameObject, the
 * display type and a first-time flag.
 */
using Mimenia.SDK.Plugins;
using UnityEngine;

namespace Mimenia.SDK.Items
{
    public enum ItemCategory : byte
    {
        None,

        Currency,
        Tool,
        Resource,
        Product,
        Unique,

        Seed,
    }

    public enum DisplayType
    {
        Normal,
        Popup,
        DoNotShow,
        Hidden,
        Drop,
        DropNoProject
    }

    public delegate void PlayerItemsHandler(int pId, int pCount, StatisticTag pStatisticTag);
    public delegate void PlayerItemsHandlerGlobal(Player _player, int pId, int pCount, StatisticTag pStatisticTag);
    public delegate void PlayerItemsHandlerVisual(int pId, int pCount, GameObject _object, DisplayType _type, bool _isFirstTime);
    public delegate void PlayerItemsHandlerVisualGlobal(Player _player, int pId, int pCount, GameObject _object, DisplayType _type, bool _isFirstTime);

    /// <summary>
    /// Định nghĩa mode xử lý, khi number Item false
    /// </summary>
    public enum ProcessMethod : byte
    {
        Truncate,
        Reject,
        NoCheck
    }
 
}
