/*
 * Drives AdmobManager against the stubbed SDK. Each test checks either the names of the AdControl
 * Lua callbacks, recorded in order, or the lines written to the console.
 */
using GoogleAds;
using UnityEngine;
using Xunit;

public class AdsTests
{
    static void RecordAdControl()
    {
        // Empties the global calls and replaces each of AdControl's six video callbacks with a
        // function that appends its own name to calls.
        Scene.Lua.DoString(@"calls = {}
            for _, event in ipairs({ 'onVideoLoaded', 'onVideoLoadFail', 'onVideoOpen', 'onVideoClose', 'onVideoReward', 'onVideoLeaveApp' }) do
              AdControl[event] = function() calls[#calls + 1] = event end
            end");
    }

    static object Calls()
    {
        return Scene.Lua.DoString("return table.concat(calls, ' ')")[0];
    }

    [Fact]
    public void RewardedVideoEventsReachAdControlOnTheNextFrame()
    {
        RecordAdControl();
        int started = 0;
        AdmobManager.InitAds("app-id", "ios-app-id");
        AdmobManager.Ads_RewardBaseVideo.OnAdStartedEvent = () => started++;
        AdmobManager.RequestAds((int)AdsType.AdsType_RewardBaseVideo, "video-id", "ios-video-id");
        AdmobManager.ShowAds(AdsType.AdsType_RewardBaseVideo);
        // OnAdStartedEvent fires during ShowAds, but AdControl has received nothing yet. The Lua
        // callbacks arrive only once FrameLoop.Frame runs.
        Assert.Equal(1, started);
        Assert.Equal("", Calls());
        FrameLoop.Frame();
        // There is no entry for the started event, because it reaches only OnAdStartedEvent and
        // not AdControl.
        Assert.Equal("onVideoLoaded onVideoOpen onVideoReward onVideoClose", Calls());
    }

    [Fact]
    public void EmptyAdIdFailsAndShowBeforeALoadDoesNothing()
    {
        RecordAdControl();
        // An empty Android id makes the stub's load fail, so the show that follows finds nothing
        // loaded and only onVideoLoadFail arrives.
        AdmobManager.RequestAds((int)AdsType.AdsType_RewardBaseVideo, "", "ios-video-id");
        AdmobManager.ShowAds(AdsType.AdsType_RewardBaseVideo);
        FrameLoop.Frame();
        Assert.Equal("onVideoLoadFail", Calls());
    }

    [Fact]
    public void BannerRequestedShownAndDestroyed()
    {
        string log = Scene.Log(() =>
        {
            AdmobManager.RequestAds((int)AdsType.AdsType_Banner, "banner-id", "ios-banner-id");
            AdmobManager.ShowAds(AdsType.AdsType_Banner);
            AdmobManager.DestroyAds(AdsType.AdsType_Banner);
            AdmobManager.ShowAds(AdsType.AdsType_Banner);
            // The first request, with no size or position, gives Banner 320x50 at Bottom. This one
            // gives MediumRectangle 300x250 at Top. The show after the destroy logs nothing,
            // because the view is gone.
            AdmobManager.RequestAds(0, "top-id", "", (int)AdSizeType.AdSizeType_MediumRectangle, (int)AdPositionType.AdPositionType_Top);
        });
        Assert.Equal("BannerView banner-id 320x50 Bottom: loaded\nBannerView banner-id 320x50 Bottom: shown\nBannerView banner-id 320x50 Bottom: destroyed\n"
            + "BannerView top-id 300x250 Top: loaded\n", log.Replace("\r", ""));
        // Leaves no banner view behind after the test.
        AdmobManager.DestroyAds(AdsType.AdsType_Banner);
    }

    [Fact]
    public void WrongAdTypeLogsItsMessage()
    {
        string log = Scene.Log(() =>
        {
            AdmobManager.RequestAds(7, "id", "id");
            // Type 7 is past the three AdsType values, so request, show and destroy each log one
            // error line and do nothing else.
            AdmobManager.ShowAds((AdsType)7);
            AdmobManager.DestroyAds((AdsType)7);
        });
        Assert.Equal("广告请求失败，广告类型参数错误！\n显示广告失败，广告类型参数错误！\n广告销毁失败，广告类型参数错误！\n", log.Replace("\r", ""));
    }
}
