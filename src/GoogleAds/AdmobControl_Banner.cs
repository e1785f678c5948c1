using GoogleMobileAds.Api;

namespace GoogleAds{
    /// <summary>
    /// Wraps one banner view: requesting a banner replaces the one before.
    /// </summary>
    public class AdmobControl_Banner
    {
        private static readonly AdSize[] sizes = { AdSize.Banner, AdSize.SmartBanner, AdSize.MediumRectangle, AdSize.IABBanner, AdSize.Leaderboard };

        private BannerView bannerView;

        public void RequestBanner(string androidAdId, string iphoneAdId, AdSizeType sizeType, AdPositionType posType)
        {
            // Only the first id is used on every platform, as for the rewarded video.
            string adUnitId = androidAdId;
            Destory();
            bannerView = new BannerView(adUnitId, sizes[(int)sizeType], (AdPosition)posType);
            AdRequest request = new AdRequest.Builder().Build();
            bannerView.LoadAd(request);
        }

        public void Show()
        {
            if (bannerView != null)
                bannerView.Show();
        }

        public void Destory()
        {
            if (bannerView != null)
            {
                bannerView.Destroy();
                bannerView = null;
            }
        }
    }
}
