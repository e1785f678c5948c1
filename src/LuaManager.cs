using UnityEngine;
using LuaInterface;

/// <summary>
/// Opens the Lua state and registers the C# classes that the scripts use.
/// </summary>
public class LuaManager : MonoBehaviour
{
    public LuaState lua { get; private set; }

    void Awake()
    {
        lua = new LuaState();
        AppConstWrap.Register(lua);
        BaseWrap.Register(lua);
    }

    /// <summary>Runs a script of the Lua folder that the build puts beside the program.</summary>
    public void DoFile(string fileName)
    {
        lua.DoFile(Application.dataPath + "/Lua/" + fileName);
    }

    public void CallFunction(string funcName)
    {
        lua.Call(funcName);
    }
}
