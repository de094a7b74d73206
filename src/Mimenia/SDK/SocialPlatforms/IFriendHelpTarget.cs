using System.Linq;

namespace Mimenia.SDK.SocialPlatforms
{
    //Target from another player, who can be helped with the project
    public interface IFriendHelpTarget 
    {
        string GetID();
        void UpdateState();
        /// <summary>
        /// Receives the FriendGift whose state changed; UpdateState takes no argument.
        /// </summary>
        void StateChanged(FriendGift pGift);
    }
}
