-- The script layer's entry script, run by LuaFramework.GameManager at start.

-- Rewarded-video events, called by GoogleAds.AdmobControl_RewardBasedVideo on the main thread.
AdControl = {}
for _, event in ipairs({ "onVideoLoaded", "onVideoLoadFail", "onVideoOpen", "onVideoClose", "onVideoReward", "onVideoLeaveApp" }) do
  AdControl[event] = function() print("AdControl." .. event) end
end

local app = AppConst.New()
print(AppConst.AppName .. " started: " .. tostring(app) .. ", debug mode " .. AppConst.DebugMode .. ", frame rate " .. AppConst.GameFrameRate)
print("Framework root: " .. AppConst.FrameworkRoot)
print("Loop codes:", app:GBCodeZHHUCLEKBUVGB(), app:GBCodeVDEHIHDEFQQAUK(), "Base loop:", Base.forLoopNum, Base.canOpenForLoop)
