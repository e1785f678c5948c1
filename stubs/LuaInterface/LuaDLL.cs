// Stand-in for tolua's LuaInterface stack API (LuaDLL, ToLua and their types), which can't be had
// here: a small replacement on KeraLua. luaL_throw and toluaL_exception raise no Lua error: they push
// LuaState's marker and the message, which its Lua wrappers turn into error(message). The checks
// throw a LuaException, which the callers' catch blocks hand to toluaL_exception.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using KeraLua;

namespace LuaInterface
{
    public delegate int LuaCSFunction(IntPtr L);

    [AttributeUsage(AttributeTargets.Method)]
    public class MonoPInvokeCallbackAttribute : Attribute
    {
        public MonoPInvokeCallbackAttribute(Type type) { }
    }

    public class LuaException : Exception
    {
        public LuaException(string message) : base(message) { }
    }

    public static class LuaDLL
    {
        public static int lua_gettop(IntPtr L) { return Lua.FromIntPtr(L).GetTop(); }

        public static void lua_pushinteger(IntPtr L, long n) { Lua.FromIntPtr(L).PushInteger(n); }

        public static void lua_pushstring(IntPtr L, string s) { Lua.FromIntPtr(L).PushString(s); }

        public static void lua_pushboolean(IntPtr L, bool b) { Lua.FromIntPtr(L).PushBoolean(b); }

        public static void lua_pushnil(IntPtr L) { Lua.FromIntPtr(L).PushNil(); }

        public static double luaL_checknumber(IntPtr L, int stackPos)
        {
            double? n = Lua.FromIntPtr(L).ToNumberX(stackPos);
            if (n == null)
                throw ArgError(L, stackPos, "number");
            return n.Value;
        }

        public static bool luaL_checkboolean(IntPtr L, int stackPos)
        {
            Lua lua = Lua.FromIntPtr(L);
            if (lua.Type(stackPos) != LuaType.Boolean)
                throw ArgError(L, stackPos, "boolean");
            return lua.ToBoolean(stackPos);
        }

        public static int luaL_throw(IntPtr L, string message)
        {
            Lua lua = Lua.FromIntPtr(L);
            lua.GetField(LuaRegistry.Index, LuaState.MarkKey);
            lua.PushString(message);
            return 2;
        }

        public static int toluaL_exception(IntPtr L, Exception e)
        {
            return luaL_throw(L, e.Message);
        }

        internal static LuaException ArgError(IntPtr L, int stackPos, string expected)
        {
            return new LuaException("bad argument #" + stackPos + " (" + expected + " expected, got " + Lua.FromIntPtr(L).TypeName(stackPos) + ")");
        }
    }

    public static class ToLua
    {
        // A pushed object is a userdata that holds its index here.
        static readonly List<object> objects = new List<object>();

        /// <summary>Pushes obj with the metatable of its class, or of its nearest registered base class.</summary>
        public static void PushObject(IntPtr L, object obj)
        {
            Lua lua = Lua.FromIntPtr(L);
            objects.Add(obj);
            Marshal.WriteInt32(lua.NewUserData(sizeof(int)), objects.Count - 1);
            for (Type t = obj.GetType(); t != null; t = t.BaseType)
            {
                if (lua.GetField(LuaRegistry.Index, LuaState.TypeKey + t.FullName) == LuaType.Table)
                {
                    lua.SetMetaTable(-2);
                    return;
                }
                lua.Pop(1);
            }
        }

        /// <summary>Pushes o in the Lua form that its runtime type has.</summary>
        public static void Push(IntPtr L, object o)
        {
            Lua lua = Lua.FromIntPtr(L);
            if (o == null)
                lua.PushNil();
            else if (o is bool b)
                lua.PushBoolean(b);
            else if (o is string s)
                lua.PushString(s);
            else if (o is int || o is long || o is short || o is byte)
                lua.PushInteger(Convert.ToInt64(o));
            else if (o is float || o is double)
                lua.PushNumber(Convert.ToDouble(o));
            else
                PushObject(L, o);
        }

        /// <summary>The C# value of a nil, boolean, number, string or pushed object; null for the rest.</summary>
        public static object ToObject(IntPtr L, int stackPos)
        {
            Lua lua = Lua.FromIntPtr(L);
            switch (lua.Type(stackPos))
            {
                case LuaType.Boolean: return lua.ToBoolean(stackPos);
                case LuaType.Number: return lua.IsInteger(stackPos) ? (object)lua.ToInteger(stackPos) : lua.ToNumber(stackPos);
                case LuaType.String: return lua.ToString(stackPos, false);
                case LuaType.UserData: return objects[Marshal.ReadInt32(lua.ToUserData(stackPos))];
                default: return null;
            }
        }

        public static void CheckArgsCount(IntPtr L, int count)
        {
            int top = Lua.FromIntPtr(L).GetTop();
            if (top != count)
                throw new LuaException("expected " + count + " arguments, got " + top);
        }

        public static object CheckObject(IntPtr L, int stackPos, Type type)
        {
            object obj = Lua.FromIntPtr(L).Type(stackPos) == LuaType.UserData ? ToObject(L, stackPos) : null;
            if (!type.IsInstanceOfType(obj))
                throw LuaDLL.ArgError(L, stackPos, type.Name);
            return obj;
        }

        /// <summary>A string or number as a string; nil as null.</summary>
        public static string CheckString(IntPtr L, int stackPos)
        {
            Lua lua = Lua.FromIntPtr(L);
            if (lua.IsNil(stackPos))
                return null;
            if (!lua.IsString(stackPos))
                throw LuaDLL.ArgError(L, stackPos, "string");
            return lua.ToString(stackPos, false);
        }
    }
}
