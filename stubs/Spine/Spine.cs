// Stand-in declarations for the Spine runtime's types that the vendored interfaces name; nothing of them is called.
namespace Spine
{
    public class Skeleton
    {
    }

    public class ExposedList<T>
    {
    }

    public class Event
    {
    }

    public class AtlasPage
    {
    }
}
