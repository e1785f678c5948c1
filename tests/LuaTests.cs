/*
 * Checks the Lua bindings after the start scene has run one frame. Scene.Lua builds the scene on
 * first use and captures the start log. All tests then share one Lua state and the static fields
 * of AppConst and Base. Values cross from Lua to C# in both directions, with Lua integers arriving
 * as long. Wrong input must raise the bound type's error message at the correct script line.
 */
using LuaFramework;
using LuaInterface;
using UnityEngine;
using Xunit;

public class LuaTests
{
    [Fact]
    public void FirstFrameAddsTheManagersAndRunsMainLua()
    {
        // The first read of Scene.Lua starts the scene, so the managers and the start log exist
        // only after it.
        LuaState lua = Scene.Lua;
        GameObject manager = GameObject.Find("GameManager");
        Assert.NotNull(manager.GetComponent<ResourceManager>());
        Assert.NotNull(manager.GetComponent<GameManager>());
        Assert.Contains("Game started: AppConst, debug mode 1", Scene.StartLog);
        Assert.DoesNotContain("[Error]", Scene.StartLog);
        // Running main Lua must leave AdControl.onVideoReward defined as a function.
        Assert.Equal("function", lua.DoString("return type(AdControl.onVideoReward)")[0]);
    }

    [Fact]
    public void AppConstValuesReadFromLua()
    {
        // math.type reports whether UpdateMode reaches Lua as an integer rather than a float.
        object[] values = Scene.Lua.DoString("return AppConst.DebugMode, math.type(AppConst.UpdateMode), AppConst.GameFrameRate, AppConst.AppName, AppConst.FrameworkRoot");
        Assert.Equal(new object[] { 1L, "integer", 30L, "Game", Application.dataPath + "/Game" }, values);
    }

    [Fact]
    public void AppConstSettersStoreTheirValues()
    {
        // SocketPort receives 8080.9 and must store 8080, so the fraction is dropped.
        Scene.Lua.DoString("AppConst.UserId = 'player1' AppConst.SocketPort = 8080.9 AppConst.SocketAddress = 'localhost' AppConst.canOpenWhileLoop = false");
        Assert.Equal("player1", AppConst.UserId);
        Assert.Equal(8080, AppConst.SocketPort);
        Assert.Equal("localhost", AppConst.SocketAddress);
        Assert.False(AppConst.canOpenWhileLoop);
        Assert.Equal(new object[] { 8080L, false }, Scene.Lua.DoString("return AppConst.SocketPort, AppConst.canOpenWhileLoop"));
    }

    [Theory]
    [InlineData("AppConst.New(nil)", "invalid arguments to ctor method: AppConst.New")]
    [InlineData("AppConst.canOpenForLoop = 0", "bad argument #2 (boolean expected, got number)")]
    [InlineData("AppConst.forLoopNum = 'many'", "bad argument #2 (number expected, got string)")]
    [InlineData("AppConst.AppName = 'other'", "read-only field AppConst.AppName")]
    [InlineData("AppConst.New().GBCodeVDEHIHDEFQQAUK()", "expected 1 arguments, got 0")]
    [InlineData("local code = Base.GBCodeRWTJCP(AppConst.New())", "bad argument #1 (Base expected, got userdata)")]
    public void WrongInputRaisesTheWrapsErrorAtTheScriptLine(string chunk, string message)
    {
        LuaException e = Assert.Throws<LuaException>(() => Scene.Lua.DoString("\n" + chunk, "input"));
        Assert.Equal("[string \"input\"]:2: " + message, e.Message);
    }

    [Fact]
    public void AppConstCodesFollowTheLoopSettings()
    {
        // With forLoopNum 4, whileLoopNum 1 and all flags on, the two codes must be 22 and -17.
        // Once canOpenIfElse is off they must be 7 and 17.
        object[] codes = Scene.Lua.DoString(@"
            AppConst.forLoopNum, AppConst.whileLoopNum = 4, 1
            AppConst.canOpenForLoop, AppConst.canOpenWhileLoop, AppConst.canOpenIfElse = true, true, true
            local app = AppConst.New()
            local a, b = app:GBCodeZHHUCLEKBUVGB(), app:GBCodeVDEHIHDEFQQAUK()
            AppConst.canOpenIfElse = false
            return a, b, app:GBCodeZHHUCLEKBUVGB(), app:GBCodeVDEHIHDEFQQAUK(), tostring(app)");
        // tostring of an AppConst instance gives its type name.
        Assert.Equal(new object[] { 22L, -17L, 7L, 17L, "AppConst" }, codes);
    }

    [Fact]
    public void BaseStaticsCodeAndEqualityFromLua()
    {
        LuaState lua = Scene.Lua;
        Base a = new GameObject("A").AddComponent<Base>();
        lua["a"] = a;
        lua["sameA"] = a;
        lua["b"] = new GameObject("B").AddComponent<Base>();
        // forLoopNum is given 2.7 and must store 2. With canOpenIfElse off the code is 13, and
        // with it on the code is false.
        object[] values = lua.DoString(@"
            Base.forLoopNum, Base.whileLoopNum, Base.canOpenWhileLoop, Base.canOpenIfElse = 2.7, 1, true, false
            local sum = a:GBCodeRWTJCP()
            Base.canOpenIfElse = true
            return sum, a:GBCodeRWTJCP(), Base.forLoopNum, a == sameA, a == b, tostring(b)");
        // Two references to one component compare equal, and a component prints as "name (type)".
        Assert.Equal(new object[] { 13L, false, 2L, true, false, "B (Base)" }, values);
        Assert.Equal(2, Base.forLoopNum);
        // Base and AppConst keep separate static fields, so setting Base.forLoopNum must not
        // change AppConst's.
        Assert.NotEqual(2, AppConst.forLoopNum);
        Assert.Throws<LuaException>(() => lua.DoString("return a == AppConst.New()"));
    }

    [Fact]
    public void CallMethodReachesALuaFunctionAndIgnoresAMissingOne()
    {
        LuaState lua = Scene.Lua;
        lua.DoString("calls = 0 Module = { func = function() calls = calls + 1 end }");
        // Only the existing function runs and raises calls to 1. A missing function or a missing
        // table must be ignored without throwing.
        Util.CallMethod("Module", "func");
        Util.CallMethod("Module", "missing");
        Util.CallMethod("Missing", "func");
        Assert.Equal(1L, lua.DoString("return calls")[0]);
    }
}
