namespace GoogleAds
{
    public enum AdsType
    {
        AdsType_Banner,
        AdsType_Insert,
        AdsType_RewardBaseVideo,
    }

    /// <summary>The SDK's banner sizes, in the order AdmobControl_Banner maps them.</summary>
    public enum AdSizeType
    {
        AdSizeType_Banner,
        AdSizeType_SmartBanner,
        AdSizeType_MediumRectangle,
        AdSizeType_IABBanner,
        AdSizeType_Leaderboard,
    }

    /// <summary>The SDK's ad positions, in the SDK's order.</summary>
    public enum AdPositionType
    {
        AdPositionType_Top,
        AdPositionType_Bottom,
        AdPositionType_TopLeft,
        AdPositionType_TopRight,
        AdPositionType_BottomLeft,
        AdPositionType_BottomRight,
        AdPositionType_Center,
    }
}
