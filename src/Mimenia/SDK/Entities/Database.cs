/*
 * Declares an empty class with no fields or methods of its own.
 */
namespace Mimenia.SDK.Entities
{
    public class Database
    {
    }
}
