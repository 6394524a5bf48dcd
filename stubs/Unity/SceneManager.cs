// Stand-in for the Unity engine, which these machines lack: scene loading, which only logs and remembers the scene.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static string LoadedScene { get; set; }

        public static void LoadScene(string sceneName)
        {
            Debug.Log("LoadScene " + sceneName);
            LoadedScene = sceneName;
        }
    }
}
