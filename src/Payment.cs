using System;
using UnityEngine;
using Mimenia.SDK;
using Mimenia.SDK.Items;
using Mimenia.SDK.Plugins;

public static class Payment
{
    /// <summary>
    /// Spends the item from the current player's items and calls onSuccess; with too few items
    /// nothing is spent and onFail is called.
    /// </summary>
    public static void Pay(Item _item, StatisticTag _tag, Action _onSuccess, Action _onFail, GameObject _source)
    {
        int count;
        Player.Current.Items.TryGetValue(_item.Id, out count);
        if (count < _item.Count)
        {
            _onFail.Execute();
            return;
        }

        Player.Current.Items[_item.Id] = count - _item.Count;
        _onSuccess.Execute();
    }
}
