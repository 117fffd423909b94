// Stand-in for the ConsoliAds ad SDK: not ConsoliAds, and no ad service is called. Each request
// writes which placement was asked for; no ad is shown.
namespace UnityEngine.Advertisements
{
    public class ConsoliAds
    {
        public static ConsoliAds Instance { get; } = new ConsoliAds();

        public void ShowInterstitial(int placement) => Debug.Log("ConsoliAds interstitial " + placement);

        public void ShowRewardedVideo(int placement) => Debug.Log("ConsoliAds rewarded video " + placement);
    }
}
