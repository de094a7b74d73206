/*
 * Checks small scene scripts: Time passing its scale to UnityEngine.Time and copying frame values,
 * DataManager publishing its assets, and NavMeshRenderer's last level. It also checks that
 * CameraPortrait picks a field of view of 5 on a landscape screen and 12 on a portrait one.
 */
using Data;
using Mimenia.SDK.GUI;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class SceneScriptsTests : SceneTest
{
    [Fact]
    public void TimeCopiesTheFrameValuesAndSetsTheScale()
    {
        Time.timeScale = 0.5f;
        Assert.Equal(0.5f, UnityEngine.Time.timeScale);

        Engine.Frame(0.02f);

        // At scale 0.5, a 0.02 s frame gives a scaled delta of 0.01 while the unscaled one stays
        // 0.02.
        Assert.Equal(0.01f, Time.deltaTime, 5);
        Assert.Equal(0.02f, Time.unscaledDeltaTime, 5);
    }

    [Fact]
    public void DataManagerPublishesItsAssets()
    {
        GameObject go = new GameObject("Data");
        // The object starts inactive, so the asset fields are filled in before activation
        // publishes them.
        go.SetActive(false);
        DataManager manager = go.AddComponent<DataManager>();
        UnitDatabase units = ScriptableObject.CreateInstance<UnitDatabase>();
        QuestDatabase quests = ScriptableObject.CreateInstance<QuestDatabase>();
        Engine.Load(manager, "_units", units);
        Engine.Load(manager, "_quests", quests);

        go.SetActive(true);

        Assert.Same(units, DataManager.units);
        Assert.Same(quests, DataManager.quests);
        // levelData was never given, so it stays null.
        Assert.Null(DataManager.levelData);
    }

    [Fact]
    public void NavMeshRendererRunsAndGivesItsLastLevel()
    {
        NavMeshRenderer renderer = new GameObject("NavMesh").AddComponent<NavMeshRenderer>();
        Run(0.1f);
        Assert.Equal(default(Scene), renderer.GetLastLevel());
    }

    static Camera LandscapeCamera()
    {
        Screen.width = 1280;
        Screen.height = 720;
        new GameObject("GUI").AddComponent<GUIManager>();
        return new GameObject("Camera").AddComponent<Camera>();
    }

    [Fact]
    public void CameraTakesTheFieldOfViewOfTheOrientation()
    {
        Camera camera = LandscapeCamera();
        camera.gameObject.AddComponent<CameraPortrait>();
        Assert.Equal(5, camera.fieldOfView);

        Screen.width = 720;
        Screen.height = 1280;
        // The turn to portrait is picked up on the next frame.
        Engine.Frame(0.02f);
        Assert.Equal(12, camera.fieldOfView);

        Screen.width = 1280;
        Screen.height = 720;
        Engine.Frame(0.02f);
        Assert.Equal(5, camera.fieldOfView);
    }

    [Fact]
    public void DisabledCameraIgnoresATurn()
    {
        Camera camera = LandscapeCamera();
        CameraPortrait portrait = camera.gameObject.AddComponent<CameraPortrait>();
        portrait.enabled = false;

        Screen.width = 720;
        Screen.height = 1280;
        Engine.Frame(0.02f);
        // While disabled, the camera keeps 5 through a portrait frame; enabling it applies 12 at
        // once, with no frame stepped.
        Assert.Equal(5, camera.fieldOfView);

        portrait.enabled = true;
        Assert.Equal(12, camera.fieldOfView);
    }
}
