// Stand-in for Unity's UnityEngine.SceneManagement (plain: a load takes effect at the end of the frame; the
// host builds the scene's objects in the sceneLoaded handler).
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single,
        Additive
    }

    /// <summary>A loaded scene, known by name.</summary>
    public struct Scene
    {
        internal Scene(string name)
        {
            this.name = name;
        }

        public string name { get; }
    }

    /// <summary>Loads scenes by name.</summary>
    public static class SceneManager
    {
        internal static string mPending;
        private static Scene mActive = new Scene("");

        /// <summary>Raised after a load, once the old scene's objects are gone.</summary>
        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

        /// <summary>
        /// Loads the scene at the end of this frame: every scene object not kept by DontDestroyOnLoad is destroyed,
        /// the scene becomes active and sceneLoaded is raised.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            mPending = sceneName;
        }

        public static Scene GetActiveScene() => mActive;

        /// <summary>Host step: carries out a pending load.</summary>
        internal static void LoadPending()
        {
            if (mPending == null)
            {
                return;
            }
            string name = mPending;
            mPending = null;
            foreach (GameObject go in GameObject.mSceneObjects.ToArray())
            {
                if (!go.mDestroyed && go.transform.mParent is null && !go.mKeep)
                {
                    go.DestroyNow();
                }
            }
            mActive = new Scene(name);
            sceneLoaded?.Invoke(mActive, LoadSceneMode.Single);
        }
    }
}
