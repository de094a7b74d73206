using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


/// <summary>
/// Unity also calls Update while editing, not only during play.
/// </summary>
[ExecuteInEditMode]
public class NavMeshRenderer : MonoBehaviour
{
    Scene lastLevel;

    public Scene SomeFunction()
    {
        return lastLevel;
    }


     void Update()
    {

    }
}
