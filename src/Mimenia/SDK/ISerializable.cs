namespace Mimenia.SDK
{
    /// <summary>
    /// An object that writes its state as T.
    /// </summary>
    public interface ISerializable<T>
    {
        T Serialize();
    }
}
