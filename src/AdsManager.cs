/*
 * Initializes Unity Ads once for the whole game, loads a rewarded ad unit chosen by platform, and
 * revives the player role when a shown ad is watched to the end. Control runs from Awake to
 * InitializeAds, then OnInitializationComplete to LoadAd. ShowAd later shows the unit id that
 * LoadAd stored in mAdUnitId. The SDK reports back through the listener methods on this same
 * object.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using BLL;

public class AdsManager : Singleton<AdsManager>, IUnityAdsInitializationListener, IUnityAdsLoadListener, IUnityAdsShowListener
{

    public string AndroidGameId = "YOUR_ANDROID_GAME_ID";
    public string IOSGameId = "YOUR_IOS_GAME_ID";
    public bool IsTestMode = true;
    public string AndroidAdUnitId = "Rewarded_Android";
    public string IOSAdUnitId = "Rewarded_iOS";

    private string mGameId;
    private string mAdUnitId;

    private void Awake()
    {
        // Kept alive across scene loads, since this object is passed to the SDK as the listener
        // for every callback.
        DontDestroyOnLoad(this);
        InitializeAds();
    }

    public void InitializeAds()
    {
        // Only an iPhone player uses the iOS id; every other platform, the editor included, uses
        // the Android id.
        mGameId = Application.platform == RuntimePlatform.IPhonePlayer ? IOSGameId : AndroidGameId;
        Advertisement.Initialize(mGameId, IsTestMode, this);
    }

    public void OnInitializationComplete()
    {
        Debug.Log("Unity Ads initialization complete.");
        LoadAd();
    }

    public void OnInitializationFailed(UnityAdsInitializationError error, string message)
    {
        Debug.Log($"Unity Ads Initialization Failed: {error.ToString()} - {message}");
    }

    public void LoadAd()
    {
        // mAdUnitId is set only here, so ShowAd and OnUnityAdsShowComplete depend on LoadAd having
        // run after initialization.
        mAdUnitId = Application.platform == RuntimePlatform.IPhonePlayer ? IOSAdUnitId : AndroidAdUnitId;
        Debug.Log("Loading Ad: " + mAdUnitId);
        Advertisement.Load(mAdUnitId, this);
    }

    public void OnUnityAdsAdLoaded(string adUnitId)
    {
        Debug.Log($"Ad Loaded: {adUnitId}");
    }

    public void ShowAd()
    {
        Advertisement.Show(mAdUnitId, this);
    }

    public void OnUnityAdsShowComplete(string adUnitId, UnityAdsShowCompletionState showCompletionState)
    {
        // Only a fully watched ad of the stored unit grants the reward; a skipped or unknown
        // completion grants nothing and loads no replacement.
        if (adUnitId.Equals(mAdUnitId) && showCompletionState.Equals(UnityAdsShowCompletionState.COMPLETED))
        {
            Debug.Log("Unity Ads Rewarded Ad Completed");
            RoleControlBLL mRoleControlBLL = new RoleControlBLL();
            mRoleControlBLL.RoleResurrection();
            // A shown ad has to be loaded again before it can be shown, so the next one is
            // requested right after the reward.
            Advertisement.Load(mAdUnitId, this);
        }
    }

    public void OnUnityAdsFailedToLoad(string adUnitId, UnityAdsLoadError error, string message)
    {
        Debug.Log($"Error loading Ad Unit {adUnitId}: {error.ToString()} - {message}");
    }

    public void OnUnityAdsShowFailure(string adUnitId, UnityAdsShowError error, string message)
    {
        Debug.Log($"Error showing Ad Unit {adUnitId}: {error.ToString()} - {message}");
    }

    public void OnUnityAdsShowStart(string adUnitId) 
    { 
    }

    public void OnUnityAdsShowClick(string adUnitId) 
    { 
    }
}
