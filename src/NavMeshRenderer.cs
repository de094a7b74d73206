/*
 * Stores a Scene exposed through GetLastLevel; ExecuteInEditMode makes Update run in edit mode.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


[ExecuteInEditMode]
public class NavMeshRenderer : MonoBehaviour
{
    Scene lastLevel;

    public Scene GetLastLevel()
    {
        return lastLevel;
    }


     void Update()
    {

    }
}
