/*
 * Shows a clickable box for an item request. A tap pays for the item only when the current player
 * is the active one, then marks the request complete and reruns Init. Init picks the open or
 * closed look, and _imClose lets the puff and sound play only on an open-to-closed change.
 */
using UnityEngine;
using System;

public class BoatBox : MonoBehaviour, IClickable
{
    public BoatBubble bubble;

    [SerializeField]
    private SpriteToggle spriteToggle;

    [NonSerialized]
    public EntityRailway.Request TargetRequest;

    /// <summary>
    /// Starts true so a request already complete at first Init turns closed silently.
    /// </summary>
    private bool _imClose = true;

    public Action<EntityRailway.Request> OnComplete;

    void IClickable.OnTap()
    {
        if (Mimenia.SDK.Player.Current != Mimenia.SDK.Player.Active)
        {
            return;
        }

        if (TargetRequest != null && !TargetRequest.IsComplete)
        {
            Pay();
        }
    }

    private void Pay()
    {
        Payment.Pay(TargetRequest.Item, Mimenia.SDK.Plugins.StatisticTag.BOT_DONATE, () =>
        {
            TargetRequest.IsComplete = true;
            // IsComplete is now true, so Init takes the closed branch; _imClose was false, so the
            // puff and sound play.
            Init(TargetRequest);

            if (OnComplete != null)
            {
                OnComplete(TargetRequest);
            }
        }, null, gameObject);
    }

    public void Init(EntityRailway.Request _request)
    {
        // A null request or an unavailable steamship hides the whole object.
        if (_request == null || !Steamship.instance.available)
        {
            Hide();
            return;
        }

        TargetRequest = _request;

        if (!TargetRequest.IsComplete)
        {
            _imClose = false;
            bubble.Init(_request.Item, false);
            spriteToggle.Active = false;
        }
        else
        {
            bubble.Active = false;

            if (!_imClose)
            {
                spriteToggle.Active = true;
                ClickerObjectBase.PlayPuff(transform.position, "Puff");
                AudioController.Play("box");
            }
            else
            {
                spriteToggle.Active = true;
            }

            _imClose = true;
        }
    }

    public void OnLoad()
    {
        if (TargetRequest != null)
        {
            Init(TargetRequest);
        }
    }

    public void Load()
    {
        if (TargetRequest != null && TargetRequest.IsComplete)
        {
            Init(TargetRequest);
        }
        else
        {
            // Missing or incomplete request: the object is shown with the sprite toggle off, and
            // the bubble is left unchanged.
            gameObject.SetActive(true);
            spriteToggle.Active = false;
        }
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
