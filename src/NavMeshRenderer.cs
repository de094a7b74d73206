using UnityEngine;
using UnityEngine.SceneManagement;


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
