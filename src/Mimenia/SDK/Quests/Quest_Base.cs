/*
 * Declares the enums that classify quests: achievement kind, difficulty, reward type and
 * visibility, lifecycle state, task kind and quest type. Every enum here except AchievementType is
 * byte-backed, and each begins with a None member at zero.
 */
using Mimenia.SDK.Entities;
using Mimenia.SDK.Items;
using SimpleJSON;
using UnityEngine;

namespace Mimenia.SDK.Quests
{
    public enum AchievementType
    {
        None,
        Collect,
        Fulfill,
        Destroy,
        Population,
        Build,
        SpendOn,
        Produce,
        DayCount,
        Friend,
        StartJob,
        ExpandArea,
        HelpTrain,
        Casino,
        Spend,
        Road
    }

    public enum QuestComplexity : byte
    {
        None,
        Premade,
        Tutorial,
        Easy,
        Normal,
        Challenge
    }

    public enum QuestRewardType : byte
    {
        None,
        Items,
        Unlock,
        Achievment
    }

    public enum QuestRewardVisibility : byte
    {
        None,
        Normal,
        Hidden,
        Mystery
    }

    /// <summary>
    /// Values run None 0, Pending 1, Active 2 and Complete 3, so the numeric order follows the
    /// listed order.
    /// </summary>
    public enum QuestState : byte
    {
        None,

        Pending,
        Active,
        Complete
    }

    public enum QuestTaskType : byte
    {
        None,
        Items_Get,
        Items_Sell,
        Items_Use,
        Entity_Get,
        Entity_Use,
        Special
    }

    public enum QuestType : byte
    {
        None,
        Citizen,
        Helicopter,
        Boat,
        Railway,
        BuildHouse,
        Decor,
        Bee,
        Roulette
    }
}
