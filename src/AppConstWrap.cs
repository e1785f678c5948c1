/*
 * Exposes the AppConst type to Lua by registering its methods, fixed numeric constants and static
 * fields on a LuaState. Register must run first, between BeginClass and EndClass, so that the
 * LuaCSFunction callbacks below are bound to names in the class table. Each callback takes the raw
 * Lua state pointer and returns how many values it pushed onto the Lua stack. Getters read
 * AppConst's static fields directly, and setters write them, so Lua and C# share one copy of that
 * state. Failures inside try blocks are turned into Lua errors through toluaL_exception instead of
 * escaping into native code.
 */
using System;
using LuaInterface;

public class AppConstWrap
{
	public static void Register(LuaState L)
	{
		// The second argument, System.Object, is the base type Lua uses for lookups that AppConst
		// itself does not register.
		L.BeginClass(typeof(AppConst), typeof(System.Object), null);
		L.RegFunction("GBCodeZHHUCLEKBUVGB", new LuaCSFunction(GBCodeZHHUCLEKBUVGB));
		L.RegFunction("GBCodeVDEHIHDEFQQAUK", new LuaCSFunction(GBCodeVDEHIHDEFQQAUK));
		L.RegFunction("New", new LuaCSFunction(_CreateAppConst));
		L.RegFunction("__tostring", new LuaCSFunction(Lua_ToString));
		// These constants are fixed numbers written here, not reads of AppConst. Lua sees
		// DebugMode as 1 and UpdateMode as 0 even if the C# values differ.
		L.RegConstant("DebugMode", 1);
		L.RegConstant("ExampleMode", 1);
		L.RegConstant("UpdateMode", 0);
		L.RegConstant("LuaByteMode", 0);
		L.RegConstant("LuaBundleMode", 0);
		L.RegConstant("TimerInterval", 1);
		L.RegConstant("GameFrameRate", 30);
		// Passing null as the setter makes AppName, LuaTempDir, AppPrefix, ExtName, AssetDir,
		// WebUrl and FrameworkRoot read-only from Lua. The entries that pass both a getter and a
		// setter can be changed from Lua.
		L.RegVar("AppName", new LuaCSFunction(get_AppName), null);
		L.RegVar("LuaTempDir", new LuaCSFunction(get_LuaTempDir), null);
		L.RegVar("AppPrefix", new LuaCSFunction(get_AppPrefix), null);
		L.RegVar("ExtName", new LuaCSFunction(get_ExtName), null);
		L.RegVar("AssetDir", new LuaCSFunction(get_AssetDir), null);
		L.RegVar("WebUrl", new LuaCSFunction(get_WebUrl), null);
		L.RegVar("UserId", new LuaCSFunction(get_UserId), new LuaCSFunction(set_UserId));
		L.RegVar("SocketPort", new LuaCSFunction(get_SocketPort), new LuaCSFunction(set_SocketPort));
		L.RegVar("SocketAddress", new LuaCSFunction(get_SocketAddress), new LuaCSFunction(set_SocketAddress));
		L.RegVar("forLoopNum", new LuaCSFunction(get_forLoopNum), new LuaCSFunction(set_forLoopNum));
		L.RegVar("canOpenForLoop", new LuaCSFunction(get_canOpenForLoop), new LuaCSFunction(set_canOpenForLoop));
		L.RegVar("canOpenWhileLoop", new LuaCSFunction(get_canOpenWhileLoop), new LuaCSFunction(set_canOpenWhileLoop));
		L.RegVar("canOpenIfElse", new LuaCSFunction(get_canOpenIfElse), new LuaCSFunction(set_canOpenIfElse));
		L.RegVar("whileLoopNum", new LuaCSFunction(get_whileLoopNum), new LuaCSFunction(set_whileLoopNum));
		L.RegVar("FrameworkRoot", new LuaCSFunction(get_FrameworkRoot), null);
		L.EndClass();
	}

	/// <summary>
	/// The attribute lets this static method be called back from native Lua code on ahead-of-time
	/// compiled platforms.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static Int32 _CreateAppConst(IntPtr L)
	{
		try
		{
			// The stack count is the number of arguments the Lua caller passed to AppConst.New.
			int count = LuaDLL.lua_gettop(L);

			// Only a call with no arguments builds an object. AppConst.New() returns a new
			// instance, while AppConst.New(1) raises "invalid arguments to ctor method".
			if (count == 0)
			{
				AppConst obj = new AppConst();
				ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: AppConst.New");
			}
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// The method is called from Lua as obj:GBCodeZHHUCLEKBUVGB(), so the only stack slot holds the
	/// instance. CheckArgsCount and CheckObject raise a Lua error on a wrong count or type, and the
	/// Int32 result is pushed as one Lua integer.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static Int32 GBCodeZHHUCLEKBUVGB(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			AppConst obj = (AppConst)ToLua.CheckObject(L, 1, typeof(AppConst));
			Int32 o = obj.GBCodeZHHUCLEKBUVGB();
			LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// This callback follows the same pattern as the one above: exactly one argument, the AppConst
	/// instance, and one integer result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static Int32 GBCodeVDEHIHDEFQQAUK(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			AppConst obj = (AppConst)ToLua.CheckObject(L, 1, typeof(AppConst));
			Int32 o = obj.GBCodeVDEHIHDEFQQAUK();
			LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// The __tostring metamethod returns the object's C# ToString text. If slot 1 does not convert
	/// to an object, it returns nil.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static Int32 Lua_ToString(IntPtr L)
	{
		object obj = ToLua.ToObject(L, 1);

		if (obj != null)
		{
			LuaDLL.lua_pushstring(L, obj.ToString());
		}
		else
		{
			LuaDLL.lua_pushnil(L);
		}

		return 1;
	}

	/// <summary>
	/// These getters have no try block because they only push a static field. Each one returns 1
	/// for the single pushed value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static Int32 get_AppName(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, AppConst.AppName);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static Int32 get_LuaTempDir(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, AppConst.LuaTempDir);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static Int32 get_AppPrefix(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, AppConst.AppPrefix);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static Int32 get_ExtName(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, AppConst.ExtName);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static Int32 get_AssetDir(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, AppConst.AssetDir);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static Int32 get_WebUrl(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, AppConst.WebUrl);
		return 1;
	}

	/// <summary>
	/// UserId is a read-write string. Its value comes back as whatever was last assigned from
	/// either C# or Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static Int32 get_UserId(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, AppConst.UserId);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static Int32 get_SocketPort(IntPtr L)
	{
		LuaDLL.lua_pushinteger(L, AppConst.SocketPort);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static Int32 get_SocketAddress(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, AppConst.SocketAddress);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static Int32 get_forLoopNum(IntPtr L)
	{
		LuaDLL.lua_pushinteger(L, AppConst.forLoopNum);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static Int32 get_canOpenForLoop(IntPtr L)
	{
		LuaDLL.lua_pushboolean(L, AppConst.canOpenForLoop);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static Int32 get_canOpenWhileLoop(IntPtr L)
	{
		LuaDLL.lua_pushboolean(L, AppConst.canOpenWhileLoop);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static Int32 get_canOpenIfElse(IntPtr L)
	{
		LuaDLL.lua_pushboolean(L, AppConst.canOpenIfElse);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static Int32 get_whileLoopNum(IntPtr L)
	{
		LuaDLL.lua_pushinteger(L, AppConst.whileLoopNum);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static Int32 get_FrameworkRoot(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, AppConst.FrameworkRoot);
		return 1;
	}

	/// <summary>
	/// Setters read the new value from stack slot 2 and return 0 because they push nothing.
	/// CheckString raises a Lua error when that slot is not a string.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static Int32 set_UserId(IntPtr L)
	{
		try
		{
			string arg0 = ToLua.CheckString(L, 2);
			AppConst.UserId = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static Int32 set_SocketPort(IntPtr L)
	{
		try
		{
			// luaL_checknumber returns a double, and the cast truncates it toward zero. For
			// example, assigning 8080.9 from Lua stores 8080.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			AppConst.SocketPort = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static Int32 set_SocketAddress(IntPtr L)
	{
		try
		{
			string arg0 = ToLua.CheckString(L, 2);
			AppConst.SocketAddress = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static Int32 set_forLoopNum(IntPtr L)
	{
		try
		{
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			AppConst.forLoopNum = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static Int32 set_canOpenForLoop(IntPtr L)
	{
		try
		{
			// luaL_checkboolean rejects a non-boolean value with a Lua error instead of converting
			// it to true or false.
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			AppConst.canOpenForLoop = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static Int32 set_canOpenWhileLoop(IntPtr L)
	{
		try
		{
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			AppConst.canOpenWhileLoop = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static Int32 set_canOpenIfElse(IntPtr L)
	{
		try
		{
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			AppConst.canOpenIfElse = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static Int32 set_whileLoopNum(IntPtr L)
	{
		try
		{
			// The value is truncated the same way as in set_SocketPort, so 2.7 becomes 2.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			AppConst.whileLoopNum = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
}
