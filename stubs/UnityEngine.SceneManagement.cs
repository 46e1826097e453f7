// Stand-in for the engine's scene loading (namespace UnityEngine.SceneManagement): records and prints each load.
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public class AsyncOperation : YieldInstruction { }

    public static class SceneManager
    {
        public static readonly List<string> loaded = new List<string>();

        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode = LoadSceneMode.Single)
        {
            loaded.Add(sceneName);
            Engine.Print("  scene load: " + sceneName + " (" + mode + ")");
            return new AsyncOperation();
        }
    }
}
