using UnityEngine;

namespace LuaFramework
{
    public static class Util
    {
        /// <summary>
        /// Calls module.func in the Lua state; does nothing when it is not there.
        /// </summary>
        public static void CallMethod(string module, string func)
        {
            GameObject manager = GameObject.Find("GameManager");
            LuaManager luaMgr = manager == null ? null : manager.GetComponent<LuaManager>();
            if (luaMgr != null)
                luaMgr.CallFunction(module + "." + func);
        }
    }
}
