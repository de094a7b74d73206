/*
 * Byte enum that tags the source of an item change for statistics. It is the tag passed through
 * the item-change delegates, with NONE as zero.
 */
using Mimenia.SDK.Config;
using UnityEngine;

namespace Mimenia.SDK.Plugins
{
    /// <summary>
    /// Tags for collecting statistics
    /// </summary>
    public enum StatisticTag : byte
    {
        NONE,

        PURCHASE,
        QUEST_RANDOM_DROP,
        QUEST,
        DROP,
        LEVELUP,
        TUTORIAL,
        DAILY_BONUS,
        PROMO,
        FRIEND_REWARD,
        ACHIEVE,

        DEBUG,

        DIRECT_FOLLOW,
        VOTE_REQUEST,
        VOTE_FOLLOW,
        TOWN_NAMED,
        BUILD,
        REPAIR,
        BUILD_SPEEDUP,
        COMPLETE,
        RECIPE,
        RECIPE_SPEEDUP,
        DELIVERY_SPEEDUP,
        REFRESH,
        BUY,
        SELL,
        SLOTBUY,
        SALE,

        DESTROY,
        HIRE,
        ASK_HELP,
        FRIEND_GIFT,
        TOURISTS,
        /// <summary>
        /// Members are numbered in order from NONE = 0, so BOT_DONATE is 33. Inserting a member
        /// above it shifts every later number.
        /// </summary>
        BOT_DONATE
        
    }



}
