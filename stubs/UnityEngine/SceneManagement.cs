// Stand-in for the Unity engine: the one scene that the host hands in, as build index 0.
using System;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        internal static Scene scene;

        internal static Action build;

        // Destroys every object of the running scene, their pending Invokes with them, and builds
        // the scene again. The host's scene is the only one in the build.
        public static void LoadScene(int sceneBuildIndex)
        {
            Host.Clear();
            build();
        }

        public static void LoadScene(string sceneName)
        {
            LoadScene(0);
        }

        public static Scene GetActiveScene()
        {
            return scene;
        }
    }

    public struct Scene
    {
        public string name;
    }
}
