using UnityEngine;

namespace GoogleAds
{
    public class AdmobManager
    {
        static AdmobManager m_Instance;

        static AdmobControl_Banner m_Banner;
        static AdmobControl_RewardBasedVideo m_RewardBaseVideo;


        static public AdmobControl_Banner Ads_Banner
        {
            get
            {
                if (m_Banner == null)
                {
                    m_Banner = new AdmobControl_Banner();
                }
                return m_Banner;
            }
        }

        static public AdmobControl_RewardBasedVideo Ads_RewardBaseVideo
        {
            get
            {
                if (m_RewardBaseVideo == null)
                {
                    m_RewardBaseVideo = new AdmobControl_RewardBasedVideo();
                }
                return m_RewardBaseVideo;
            }
        }


        /// <summary>
        /// 广告请求
        /// </summary>
        static public void RequestAds(int adtype, string androidAdId, string iphoneAdId, int sizeType = 0,int adpos = 1)
        {
            AdsType mType = (AdsType)adtype;
            AdSizeType mSize = (AdSizeType)sizeType;
            AdPositionType pType = (AdPositionType)adpos;

            switch (mType)
            {
                case AdsType.AdsType_Banner:
                    {
                        Ads_Banner.RequestBanner(androidAdId, iphoneAdId, mSize, pType);
                        break;
                    }
                case AdsType.AdsType_Insert:
                    {
                        break;
                    }
                case AdsType.AdsType_RewardBaseVideo:
                    {
                        Ads_RewardBaseVideo.RequestRewardedVideo(androidAdId, iphoneAdId);
                        break;
                    }
                default:
                    Debug.Log("广告请求失败，广告类型参数错误！");
                    break;
            }
        }

        /// <summary>
        /// 广告显示
        /// </summary>
        static public void ShowAds(AdsType type)
        {
            switch (type)
            {
                case AdsType.AdsType_Banner:
                    {
                        Ads_Banner.Show();
                        break;
                    }
                case AdsType.AdsType_Insert:
                    {
                        break;
                    }
                case AdsType.AdsType_RewardBaseVideo:
                    {
                        Ads_RewardBaseVideo.Show();
                        break;
                    }
                default:
                    Debug.Log("显示广告失败，广告类型参数错误！");
                    break;
            }
        }

        /// <summary>
        /// 广告清除
        /// </summary>
        static public void DestroyAds(AdsType type)
        {
            switch (type)
            {
                case AdsType.AdsType_Banner:
                    {
                        Ads_Banner.Destory();
                        break;
                    }
                case AdsType.AdsType_Insert:
                    {
                        break;
                    }
                case AdsType.AdsType_RewardBaseVideo:
                    {
                        Debug.Log("奖励广告没有销毁");
                        break;
                    }
                default:
                    Debug.Log("广告销毁失败，广告类型参数错误！");
                    break;
            }
        }


        //谷歌初始化
        static public void InitAds(string androidAppId, string iphoneAppId)
        {
            #if UNITY_ANDROID
            string appId = androidAppId;
            #elif UNITY_IPHONE
                    string appId = iphoneAppId;
            #else
                    string appId = androidAppId;
            #endif

            GoogleMobileAds.Api.MobileAds.SetiOSAppPauseOnBackground(true);

            // Initialize the Google Mobile Ads SDK.
            GoogleMobileAds.Api.MobileAds.Initialize(appId);
        }

    }
}
