// Stand-in for the Unity engine's log and application paths: the log writes to the console.
using System;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }

        public static void LogError(object message) { Console.WriteLine("[Error] " + message); }
    }

    public static class Application
    {
        /// <summary>The running program's folder, where the build copies the Lua scripts.</summary>
        public static string dataPath { get { return AppContext.BaseDirectory.TrimEnd('/', '\\'); } }
    }
}
