/*
 * Registers the Base MonoBehaviour type with Lua, exposing one instance method, equality and
 * string metamethods, and five read-write static fields. Register binds each callback between
 * BeginClass and EndClass, and no constructor is registered, so Lua cannot create Base through
 * New. Getters and setters read and write Base's static fields directly, and errors in try blocks
 * are raised in Lua through toluaL_exception.
 */
using System;
using LuaInterface;

public class BaseWrap
{
	public static void Register(LuaState L)
	{
		// MonoBehaviour is given as the base type, so inherited Unity members are resolved through
		// that type's registration.
		L.BeginClass(typeof(Base), typeof(UnityEngine.MonoBehaviour), null);
		L.RegFunction("GBCodeRWTJCP", new LuaCSFunction(GBCodeRWTJCP));
		L.RegFunction("__eq", new LuaCSFunction(op_Equality));
		L.RegFunction("__tostring", new LuaCSFunction(Lua_ToString));
		L.RegVar("forLoopNum", new LuaCSFunction(get_forLoopNum), new LuaCSFunction(set_forLoopNum));
		L.RegVar("canOpenForLoop", new LuaCSFunction(get_canOpenForLoop), new LuaCSFunction(set_canOpenForLoop));
		L.RegVar("canOpenWhileLoop", new LuaCSFunction(get_canOpenWhileLoop), new LuaCSFunction(set_canOpenWhileLoop));
		L.RegVar("canOpenIfElse", new LuaCSFunction(get_canOpenIfElse), new LuaCSFunction(set_canOpenIfElse));
		L.RegVar("whileLoopNum", new LuaCSFunction(get_whileLoopNum), new LuaCSFunction(set_whileLoopNum));
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static Int32 GBCodeRWTJCP(IntPtr L)
	{
		try
		{
			// The method expects exactly one argument, the Base instance from an
			// obj:GBCodeRWTJCP() call.
			ToLua.CheckArgsCount(L, 1);
			Base obj = (Base)ToLua.CheckObject(L, 1, typeof(Base));
			object o = obj.GBCodeRWTJCP();
			// The result is typed only as object, so the general ToLua.Push is used and it decides
			// how to represent the value in Lua.
			ToLua.Push(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// The __eq metamethod compares two values after casting them to UnityEngine.Object. It uses
	/// Unity's overloaded ==, so a destroyed object compares equal to null.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static Int32 op_Equality(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			// ToObject does no type check. A value that is not a UnityEngine.Object fails the
			// cast, and the catch block turns that failure into a Lua error.
			UnityEngine.Object arg0 = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object arg1 = (UnityEngine.Object)ToLua.ToObject(L, 2);
			bool o = arg0 == arg1;
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// This callback returns the ToString text of the object in slot 1, or nil when that slot holds
	/// no object.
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
	/// These getters push the current static values without validation and return one result each.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static Int32 get_forLoopNum(IntPtr L)
	{
		LuaDLL.lua_pushinteger(L, Base.forLoopNum);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static Int32 get_canOpenForLoop(IntPtr L)
	{
		LuaDLL.lua_pushboolean(L, Base.canOpenForLoop);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static Int32 get_canOpenWhileLoop(IntPtr L)
	{
		LuaDLL.lua_pushboolean(L, Base.canOpenWhileLoop);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static Int32 get_canOpenIfElse(IntPtr L)
	{
		LuaDLL.lua_pushboolean(L, Base.canOpenIfElse);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static Int32 get_whileLoopNum(IntPtr L)
	{
		LuaDLL.lua_pushinteger(L, Base.whileLoopNum);
		return 1;
	}

	/// <summary>
	/// The setter reads the value from slot 2 and truncates it to int, so 3.9 becomes 3. It returns
	/// 0 because nothing is pushed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static Int32 set_forLoopNum(IntPtr L)
	{
		try
		{
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			Base.forLoopNum = arg0;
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
			// A non-boolean argument raises a Lua error here and leaves the static field
			// unchanged.
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			Base.canOpenForLoop = arg0;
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
			Base.canOpenWhileLoop = arg0;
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
			Base.canOpenIfElse = arg0;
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
			// This setter truncates the number the same way as set_forLoopNum before storing it in
			// Base.whileLoopNum.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			Base.whileLoopNum = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
}
