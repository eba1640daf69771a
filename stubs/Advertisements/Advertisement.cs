// Stand-in for the Unity Ads service (UnityEngine.Advertisements), plain: no network; every call is
// logged and answered at once with success.
namespace UnityEngine.Advertisements
{
    /// <summary>
    /// The ads service: Initialize, Load and Show each log one line and answer the listener
    /// synchronously with success.
    /// </summary>
    public static class Advertisement
    {
        /// <summary>Answers OnInitializationComplete.</summary>
        public static void Initialize(string gameId, bool testMode, IUnityAdsInitializationListener initializationListener)
        {
            Debug.Log("Advertisement.Initialize(" + gameId + ", testMode: " + testMode + ")");
            initializationListener.OnInitializationComplete();
        }

        /// <summary>Answers OnUnityAdsAdLoaded(placementId).</summary>
        public static void Load(string placementId, IUnityAdsLoadListener loadListener)
        {
            Debug.Log("Advertisement.Load(" + placementId + ")");
            loadListener.OnUnityAdsAdLoaded(placementId);
        }

        /// <summary>Answers OnUnityAdsShowStart, then OnUnityAdsShowComplete with COMPLETED.</summary>
        public static void Show(string placementId, IUnityAdsShowListener showListener)
        {
            Debug.Log("Advertisement.Show(" + placementId + ")");
            showListener.OnUnityAdsShowStart(placementId);
            showListener.OnUnityAdsShowComplete(placementId, UnityAdsShowCompletionState.COMPLETED);
        }
    }

    /// <summary>Receives the answer to Advertisement.Initialize.</summary>
    public interface IUnityAdsInitializationListener
    {
        void OnInitializationComplete();

        void OnInitializationFailed(UnityAdsInitializationError error, string message);
    }

    /// <summary>Receives the answer to Advertisement.Load.</summary>
    public interface IUnityAdsLoadListener
    {
        void OnUnityAdsAdLoaded(string placementId);

        void OnUnityAdsFailedToLoad(string placementId, UnityAdsLoadError error, string message);
    }

    /// <summary>Receives the answers to Advertisement.Show.</summary>
    public interface IUnityAdsShowListener
    {
        void OnUnityAdsShowFailure(string placementId, UnityAdsShowError error, string message);

        void OnUnityAdsShowStart(string placementId);

        void OnUnityAdsShowClick(string placementId);

        void OnUnityAdsShowComplete(string placementId, UnityAdsShowCompletionState showCompletionState);
    }

    /// <summary>Why initialization failed (never raised here).</summary>
    public enum UnityAdsInitializationError
    {
    }

    /// <summary>Why a load failed (never raised here).</summary>
    public enum UnityAdsLoadError
    {
    }

    /// <summary>Why a show failed (never raised here).</summary>
    public enum UnityAdsShowError
    {
    }

    /// <summary>How a show ended; always COMPLETED here.</summary>
    public enum UnityAdsShowCompletionState
    {
        COMPLETED
    }
}
