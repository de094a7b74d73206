using UnityEngine;

/// <summary>
/// Shows one of two looks: activeLook while Active, inactiveLook otherwise.
/// </summary>
public class SpriteToggle : MonoBehaviour
{
    public GameObject activeLook;
    public GameObject inactiveLook;

    public bool Active
    {
        get { return activeLook.activeSelf; }
        set
        {
            activeLook.SetActive(value);
            inactiveLook.SetActive(!value);
        }
    }
}
