using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Close-ups load on top of the main scene, whose camera and UI are hidden meanwhile.
/// </summary>
public class SceneMgr : Singleton<SceneMgr>
{
    public GameObject mainCamera;
    public GameObject[] mainUI;

    public void MainSceneOpen()
    {
        SceneManager.LoadScene("Main");
    }

    public void AdditiveSceneInit(bool show)
    {
        mainCamera.SetActive(show);
        foreach (GameObject ui in mainUI)
            ui.SetActive(show);
    }

    public void AdditiveSceneOpen(string sceneName)
    {
        AdditiveSceneInit(false);
        SceneManager.LoadScene(sceneName, LoadSceneMode.Additive);
    }

    public void AdditiveSceneClose(string sceneName)
    {
        AdditiveSceneInit(true);
        SceneManager.UnloadSceneAsync(sceneName);
    }
}
