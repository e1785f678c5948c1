using UnityEngine;

namespace LuaFramework
{
    /// <summary>
    /// Starts the script layer: runs the entry script once the Lua state is open.
    /// </summary>
    public class GameManager : MonoBehaviour
    {
        void Start()
        {
            GetComponent<LuaManager>().DoFile("Main.lua");
        }
    }
}
