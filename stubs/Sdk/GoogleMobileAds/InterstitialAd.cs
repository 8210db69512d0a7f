// Stand-in for AdMob's InterstitialAd: no ad ever loads, so nothing is shown and OnAdClosed is never raised.
using System;

namespace GoogleMobileAds.Api
{
    public class InterstitialAd
    {
        private string mAdUnitId;

        public event EventHandler<EventArgs> OnAdClosed;

        public InterstitialAd(string adUnitId)
        {
            mAdUnitId = adUnitId;
        }

        public void LoadAd(AdRequest request)
        {
        }

        public bool IsLoaded()
        {
            return false;
        }

        public void Show()
        {
        }

        public void Destroy()
        {
        }
    }
}
