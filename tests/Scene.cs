using System;
using System.IO;
using LuaInterface;
using UnityEngine;
using Xunit;

// The scene, the Lua state and Loom are static, as in the game.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The start scene as the example builds it, started once for all tests.</summary>
static class Scene
{
    public static string StartLog;

    public static LuaState Lua
    {
        get
        {
            if (StartLog == null)
                StartLog = Log(() =>
                {
                    new GameObject("GameManager");
                    new GameObject("Main").AddComponent<Main>();
                    FrameLoop.Frame();
                });
            return GameObject.Find("GameManager").GetComponent<LuaManager>().lua;
        }
    }

    /// <summary>What the action writes to the log.</summary>
    public static string Log(Action action)
    {
        TextWriter console = Console.Out;
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        try { action(); }
        finally { Console.SetOut(console); }
        return log.ToString();
    }
}
