/*
 * Stand-in for the engine's scene manager: the scenes are the ones the host registered with
 * Engine.AddScene, in build order, and a load happens at the end of the frame.
 */
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => Engine.nextScene = sceneName;

        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
        {
            var operation = new AsyncOperation { scene = Engine.SceneName(sceneBuildIndex) };
            Engine.loads.Add(operation);
            return operation;
        }
    }
}
