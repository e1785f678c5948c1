/*
 * Finds the scene object named "GameManager" once, keeps it alive across scene loads, and on Start
 * attaches the Lua, resource and game manager components to it.
 */
using UnityEngine;

public class Main : MonoBehaviour {

    /// <summary>
    /// Static, so every Main instance shares one cached object.
    /// </summary>
    private static GameObject m_GameManager;

    private GameObject AppGameManager
    {
        get
        {
            if (m_GameManager == null)
            {
                m_GameManager = GameObject.Find("GameManager");
                DontDestroyOnLoad(m_GameManager);
            }
            return m_GameManager;
        }
    }
    void Start () {

        AppGameManager.AddComponent<LuaManager>();
        AppGameManager.AddComponent<ResourceManager>();
        AppGameManager.AddComponent<LuaFramework.GameManager>();
    }
}
