// Stand-in for the Unity engine's scene management: the host registers each scene with
// Engine.AddScene; its order is the build index. Loads take effect at the end of the frame.
using System.Linq;

namespace UnityEngine
{
    public class AsyncOperation
    {
        public float progress { get; internal set; }

        public bool isDone { get; internal set; }
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single,
        Additive
    }

    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => LoadScene(sceneName, LoadSceneMode.Single);

        public static void LoadScene(string sceneName, LoadSceneMode mode) =>
            Engine.endOfFrame.Add(() => Engine.Load(sceneName, mode == LoadSceneMode.Additive));

        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
        {
            AsyncOperation operation = new AsyncOperation();
            Engine.endOfFrame.Add(() =>
            {
                operation.progress = 0.9f;
                Engine.endOfFrame.Add(() =>
                {
                    Engine.Load(Engine.scenes[sceneBuildIndex].name, false);
                    operation.progress = 1f;
                    operation.isDone = true;
                });
            });
            return operation;
        }

        public static AsyncOperation UnloadSceneAsync(string sceneName)
        {
            AsyncOperation operation = new AsyncOperation();
            Engine.endOfFrame.Add(() =>
            {
                Engine.Unload(sceneName);
                operation.progress = 1f;
                operation.isDone = true;
            });
            return operation;
        }

        public static Scene[] GetAllScenes() => Engine.loaded.Select(name => new Scene { name = name }).ToArray();
    }
}
