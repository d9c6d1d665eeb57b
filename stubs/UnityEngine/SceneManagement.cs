// A plain stand-in for the Unity engine, which can't be had here. There are no scene files, so
// loading a scene only records which one was asked for, for the host to read.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
    }

    public static class SceneManager
    {
        /// <summary>
        /// The scene last asked for: its build index as text, or its name.
        /// </summary>
        public static string loaded;
        static int active;

        public static void LoadScene(int sceneBuildIndex)
        {
            active = sceneBuildIndex;
            loaded = sceneBuildIndex.ToString();
        }

        public static void LoadScene(string sceneName)
        {
            loaded = sceneName;
        }

        public static Scene GetActiveScene()
        {
            return new Scene { buildIndex = active };
        }
    }
}
