// Stand-in for Unity's scene manager: loading a scene makes it the active one and logs it.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        private static Scene activeScene;

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            activeScene.name = sceneName;
            Debug.Log("Scene loaded: " + sceneName);
            return new AsyncOperation();
        }

        public static Scene GetActiveScene() => activeScene;
    }
}
