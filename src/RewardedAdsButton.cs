/*
 * Ties one rewarded ad unit to a button. Awake picks the unit id by platform and disables the
 * button, and Start loads the ad. A successful load wires and enables the button, a click disables
 * it and shows the ad, and a fully watched ad triggers the next load.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class RewardedAdsButton : MonoBehaviour, IUnityAdsLoadListener, IUnityAdsShowListener
{
    [SerializeField] private Button _showAdButton;
    [SerializeField] private string _androidAdUnitId = "Rewarded_Android";
    [SerializeField] private string _iOSAdUnitId = "Rewarded_iOS";
    private string _adUnitId;

    void Awake()
    {
        // An iPhone player uses the iOS id, and every other platform, the editor included, uses
        // the Android one.
        _adUnitId = (Application.platform == RuntimePlatform.IPhonePlayer)
            ? _iOSAdUnitId
            : _androidAdUnitId;
        _showAdButton.interactable = false;
    }

    void Start()
    {
        LoadAd();
    }

    public void LoadAd()
    {
        Debug.Log("Loading Ad: " + _adUnitId);
        Advertisement.Load(_adUnitId, this);
    }

    public void OnUnityAdsAdLoaded(string adUnitId)
    {
        Debug.Log($"Ad Loaded: {adUnitId}");

        // Load callbacks for other ad units leave the button alone.
        if (adUnitId.Equals(_adUnitId))
        {
            // The listener of an earlier load is removed first, so a click calls ShowAd once.
            _showAdButton.onClick.RemoveListener(ShowAd);
            _showAdButton.onClick.AddListener(ShowAd);
            _showAdButton.interactable = true;
        }
    }

    public void ShowAd()
    {
        // Disabled before showing so the same loaded ad cannot be started twice; only the next
        // successful load enables it again.
        _showAdButton.interactable = false;
        Advertisement.Show(_adUnitId, this);
    }

    public void OnUnityAdsShowComplete(string adUnitId, UnityAdsShowCompletionState showCompletionState)
    {
        if (adUnitId.Equals(_adUnitId) && showCompletionState.Equals(UnityAdsShowCompletionState.COMPLETED))
        {
            Debug.Log("Unity Ads Rewarded Ad Completed");
            // No reward is granted here; only the next ad is loaded, and it re-enables the button
            // when it arrives.
            Advertisement.Load(_adUnitId, this);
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

    public void OnUnityAdsShowStart(string adUnitId) { }
    public void OnUnityAdsShowClick(string adUnitId) { }

    void OnDestroy()
    {
        // Drops the ShowAd listener, along with any others on the button, when this object is
        // destroyed.
        _showAdButton.onClick.RemoveAllListeners();
    }
}
