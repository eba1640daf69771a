// Stand-in for the Unity player's frame loop (Host, for the Player program) and for Unity's Time, Input
// and Screen (plain: time and mouse state come from the host; the screen is a fixed 1080x1920).
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>The host's entry: runs frames and passes on the mouse.</summary>
    public static class Host
    {
        /// <summary>
        /// Runs one frame of the given length: pending Starts, Updates, tweens, timers, due destroys and
        /// then a pending scene load.
        /// </summary>
        public static void RunFrame(float seconds)
        {
            Time.Advance(seconds);
            Input.BeginFrame();
            MonoBehaviour.RunStarts();
            MonoBehaviour.RunUpdates();
            DG.Tweening.DOTween.Tick(Time.deltaTime);
            global::Timer.Tick(Time.deltaTime);
            Object.ProcessDestroys(Time.deltaTime);
            SceneManager.LoadPending();
            GameObject.Prune();
        }

        /// <summary>
        /// Starts a new world for the host: every live object goes at once, and so do a pending scene
        /// load, tweens, timers, the time scale and the mouse state.
        /// </summary>
        internal static void Reset()
        {
            foreach (GameObject go in Roots())
            {
                go.DestroyNow();
            }
            GameObject.Prune();
            SceneManager.mPending = null;
            DG.Tweening.DOTween.mActive.Clear();
            global::Timer.sTimers.Clear();
            Time.timeScale = 1f;
            Input.SetMouse(false, Vector3.zero);
        }

        /// <summary>Sets the mouse (or finger) state that the next frames see.</summary>
        internal static void SetMouse(bool pressed, Vector3 position)
        {
            Input.SetMouse(pressed, position);
        }

        /// <summary>Live scene root objects in creation order (DontDestroyOnLoad ones included, assets excluded).</summary>
        internal static IEnumerable<GameObject> Roots()
        {
            return GameObject.mSceneObjects.Where(go => !go.mDestroyed && go.transform.mParent is null).ToList();
        }
    }

    /// <summary>Frame time; deltaTime is the frame's length times timeScale.</summary>
    public static class Time
    {
        public static float deltaTime { get; private set; }

        public static float unscaledDeltaTime { get; private set; }

        public static float timeScale { get; set; } = 1f;

        /// <summary>Scaled time since the start.</summary>
        public static float time { get; private set; }

        internal static void Advance(float seconds)
        {
            unscaledDeltaTime = seconds;
            deltaTime = seconds * timeScale;
            time += deltaTime;
        }
    }

    /// <summary>Mouse button 0 as the host set it; edges are computed once per frame.</summary>
    public static class Input
    {
        private static bool mNextPressed;
        private static Vector3 mNextPosition;
        private static bool mHeld;
        private static bool mDown;
        private static bool mUp;

        public static Vector3 mousePosition { get; private set; }

        public static bool GetMouseButtonDown(int button) => button == 0 && mDown;

        public static bool GetMouseButton(int button) => button == 0 && mHeld;

        public static bool GetMouseButtonUp(int button) => button == 0 && mUp;

        /// <summary>No keyboard or joystick here: always 0.</summary>
        public static float GetAxisRaw(string axisName) => 0f;

        internal static void SetMouse(bool pressed, Vector3 position)
        {
            mNextPressed = pressed;
            mNextPosition = position;
        }

        internal static void BeginFrame()
        {
            mDown = mNextPressed && !mHeld;
            mUp = !mNextPressed && mHeld;
            mHeld = mNextPressed;
            mousePosition = mNextPosition;
        }
    }

    /// <summary>A fixed portrait phone screen.</summary>
    public static class Screen
    {
        public static int width => 1080;

        public static int height => 1920;
    }
}
