// Stand-in for Unity's scene loading (UnityEngine.SceneManagement): there are no scene files here, so
// the name of the scene loaded is kept.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static string loadedScene;

        public static void LoadScene(string sceneName)
        {
            loadedScene = sceneName;
        }
    }
}
