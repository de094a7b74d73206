/*
 * Byte enums for the kind of change to a list and a request's progress, each with None at zero.
 */
namespace Mimenia.SDK.SocialPlatforms
{
    public enum ChangeState : byte
    {
        None    ,
        Add     ,
        Remove  ,
        Change  ,
        Loaded
    }

    public enum RequestState : byte {

        None,
        Request,
        Sent,
        Removed
    }
}
