using UnityEngine;
using Mimenia.SDK.Items;

/// <summary>
/// The speech bubble over a boat that shows the item it asks for.
/// </summary>
public class BoatBubble : MonoBehaviour
{
    public Item item { get; private set; }
    public bool complete { get; private set; }

    public bool Active
    {
        get { return gameObject.activeSelf; }
        set { gameObject.SetActive(value); }
    }

    public void Init(Item _item, bool _complete)
    {
        item = _item;
        complete = _complete;
        Active = true;
    }
}
