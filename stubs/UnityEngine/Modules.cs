// Stand-in for Unity's UI text, scene manager and Unity Ads (UnityEngine.UI, UnityEngine.SceneManagement,
// UnityEngine.Advertisements). No ad network is here: a video ends as the host set it, else Failed.
using System;

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    // A scene registered in Engine.scenes; the load takes effect at the next frame.
    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            Engine.sceneToLoad = sceneName;
        }

        public static Scene GetActiveScene()
        {
            return new Scene { name = Engine.activeScene };
        }
    }
}

namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished
    }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        // Set by the host: how the next video ends.
        public static ShowResult? nextResult;

        /// <summary>
        /// This does nothing here, while Unity Ads starts its service for the game id.
        /// </summary>
        public static void Initialize(string gameId)
        {
        }

        public static void Show(string placementId, ShowOptions showOptions)
        {
            ShowResult result = nextResult ?? ShowResult.Failed;
            nextResult = null;
            Console.WriteLine("video " + placementId + ": " + result);
            showOptions.resultCallback(result);
        }
    }
}
