using UnityEngine;
using Mimenia.SDK;

/// <summary>
/// The game's main interface.
/// </summary>
public class UIMainInterface : MonoBehaviour
{
    public static UIMainInterface MainInterface;

    public UILabel population;

    void Awake()
    {
        MainInterface = this;
    }

    /// <summary>
    /// Shows the current player's population.
    /// </summary>
    public void Population_OnValuesGlobalChanged()
    {
        population.text = Player.Current.Population.ToString();
    }
}
