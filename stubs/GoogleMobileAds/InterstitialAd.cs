// Stand-in for the Google Mobile Ads plug-in (GoogleMobileAds.Api): no ad network is reached. An ad
// loads at once; a shown ad writes "ad: <unit id>" as a line and closes at once.
using System;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class InterstitialAd
    {
        private readonly string adUnitId;
        private bool loaded;

        public event EventHandler<EventArgs> OnAdClosed;

        public InterstitialAd(string adUnitId)
        {
            this.adUnitId = adUnitId;
        }

        public void LoadAd(AdRequest request) => loaded = request != null;

        public bool IsLoaded() => loaded;

        public void Show()
        {
            if (!loaded)
                return;
            loaded = false;
            Console.WriteLine("ad: " + adUnitId);
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }

        public void Destroy() => loaded = false;
    }
}
