// Stand-in for Unity's SceneManager (the Unity engine can't be had here): no scene is written, so
// loading one records its name and says so.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static string loadedScene { get; private set; }

        public static void LoadScene(string sceneName)
        {
            loadedScene = sceneName;
            Debug.Log("Scene " + sceneName + " loaded (no scene is written)");
        }
    }
}
