// Stand-in for Unity's scene manager (UnityEngine.SceneManagement). Unity itself cannot be had
// here: a scene is the builder the host registered with EngineHost.AddScene, and a load takes
// effect at the start of the next frame.
namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single
    }

    public struct Scene
    {
        internal Scene(string name, int buildIndex)
        {
            this.name = name;
            this.buildIndex = buildIndex;
        }

        public string name { get; }
        public int buildIndex { get; }
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene()
        {
            return EngineHost.activeScene;
        }

        public static void LoadScene(int sceneBuildIndex)
        {
            EngineHost.Load(sceneBuildIndex);
        }

        public static void LoadScene(string sceneName, LoadSceneMode mode)
        {
            EngineHost.Load(EngineHost.IndexOf(sceneName));
        }
    }
}
