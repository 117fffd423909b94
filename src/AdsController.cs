/*
 * Keeps one persistent object that turns named game moments into ad requests, each public method
 * passing its own fixed index to ConsoliAds.Instance; other scripts reach it through the static
 * _adsController.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class AdsController : MonoBehaviour
{

    public static AdsController _adsController;
    public static string videoResult = string.Empty;

    void Start()
    {
        // The static handle is set here, so it can be used only after this object's Start has run.
        _adsController = this;
        
    }


    // Update is called once per frame
    void Update()
    {
    }

    void Awake()
    {
        // Keeps this object, and with it the static handle, alive across scene loads.
        DontDestroyOnLoad(gameObject);
    }

    public void MAIN_MENU()
    {
        ConsoliAds.Instance.ShowInterstitial(0);
    }

    public void LOADING_1()
    {
        ConsoliAds.Instance.ShowInterstitial(1);
    }

    public void LOADING_2()
    {
        ConsoliAds.Instance.ShowInterstitial(2);
    }

    public void ON_PAUSE()
    {
        ConsoliAds.Instance.ShowInterstitial(3);
    }

    public void ON_SUCCESS()
    {
        ConsoliAds.Instance.ShowInterstitial(4);
    }

    public void ON_FAIL()
    {
        ConsoliAds.Instance.ShowInterstitial(5);
    }

    public void REWARDED_VIDEO()
    {
        // The only method that requests a rewarded video rather than an interstitial.
        ConsoliAds.Instance.ShowRewardedVideo(6);
    }

    public void ON_EXIT()
    {
        ConsoliAds.Instance.ShowInterstitial(7);
    }


}
