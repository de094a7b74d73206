/// <summary>
/// A scene object that answers the player's tap.
/// </summary>
public interface IClickable
{
    void OnTap();
}
