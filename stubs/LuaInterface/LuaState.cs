// Stand-in for tolua's LuaInterface.LuaState, which can't be had here: a small replacement on the
// real Lua 5.4 of KeraLua. BeginClass .. EndClass make a global class table whose metatable serves
// the functions, constants, getters and setters, and is shared by the objects that ToLua pushes.
// No C# code raises a Lua error (a longjmp through managed frames hangs the runtime): a C# function
// returns a marker and a message, and the Lua code below turns them into error(message).
using System;
using System.Collections.Generic;
using System.IO;
using KeraLua;
using UnityEngine;

namespace LuaInterface
{
    public class LuaState
    {
        internal const string MarkKey = "LuaInterface.mark";
        internal const string TypeKey = "LuaInterface.type ";

        const string Helpers = @"
local log = ...
local mark = {}
local function wrap(f)
  return function(...)
    local r = table.pack(f(...))
    if r[1] == mark then error(r[2], 2) end
    return table.unpack(r, 1, r.n)
  end
end
function print(...)
  local t = table.pack(...)
  for i = 1, t.n do t[i] = tostring(t[i]) end
  log(table.concat(t, '\t'))
end
local function class(name, mt, funcs, getters, setters)
  function mt.__index(t, k)
    local g = getters[k]
    if not g then return funcs[k] end
    local r, m = g(t)
    if r == mark then error(m, 2) end
    return r
  end
  function mt.__newindex(t, k, v)
    local s = setters[k]
    if not s then error((getters[k] and 'read-only field ' or 'no field ') .. name .. '.' .. tostring(k), 2) end
    local r, m = s(t, v)
    if r == mark then error(m, 2) end
  end
  _G[name] = setmetatable({}, mt)
end
local function call(name)
  local f = _G
  for k in name:gmatch('[^.]+') do
    if type(f) ~= 'table' then return end
    f = f[k]
  end
  if type(f) == 'function' then f() end
end
return mark, wrap, class, call";

        // Native code holds only pointers to these delegates, so they are kept alive here.
        static readonly List<LuaFunction> alive = new List<LuaFunction>();

        readonly Lua lua = new Lua();
        readonly int wrapRef, classRef, callRef;
        Type classType;
        int classTop;

        public LuaState()
        {
            lua.LoadString(Helpers, "LuaState");
            PushFunction(Log);
            lua.Call(1, 4);
            callRef = lua.Ref(LuaRegistry.Index);
            classRef = lua.Ref(LuaRegistry.Index);
            wrapRef = lua.Ref(LuaRegistry.Index);
            lua.SetField((int)LuaRegistry.Index, MarkKey);
        }

        /// <summary>Starts the class table of t; the base type's members are not served.</summary>
        public void BeginClass(Type t, Type baseType, string name = null)
        {
            classType = t;
            classTop = lua.GetTop();
            lua.RawGetInteger(LuaRegistry.Index, classRef);
            lua.PushString(name ?? t.Name);
            for (int i = 0; i < 4; i++)
                lua.NewTable();
        }

        /// <summary>Names starting with __ go into the metatable, the others are the class's functions.</summary>
        public void RegFunction(string name, LuaCSFunction func)
        {
            lua.RawGetInteger(LuaRegistry.Index, wrapRef);
            PushFunction(func);
            lua.Call(1, 1);
            lua.SetField(classTop + (name.StartsWith("__") ? 3 : 4), name);
        }

        /// <summary>A null setter makes the value read-only.</summary>
        public void RegVar(string name, LuaCSFunction get, LuaCSFunction set)
        {
            PushFunction(get);
            lua.SetField(classTop + 5, name);
            if (set != null)
            {
                PushFunction(set);
                lua.SetField(classTop + 6, name);
            }
        }

        public void RegConstant(string name, int value)
        {
            lua.PushInteger(value);
            lua.SetField(classTop + 4, name);
        }

        public void EndClass()
        {
            lua.PushCopy(classTop + 3);
            lua.SetField((int)LuaRegistry.Index, TypeKey + classType.FullName);
            lua.Call(5, 0);
        }

        /// <summary>Sets a global to a C# value, in the Lua form that ToLua.Push gives it.</summary>
        public object this[string name]
        {
            set
            {
                ToLua.Push(lua.Handle, value);
                lua.SetGlobal(name);
            }
        }

        /// <summary>Runs a chunk and returns its results; a Lua error is thrown as a LuaException.</summary>
        public object[] DoString(string chunk, string chunkName = "LuaState.DoString")
        {
            int top = lua.GetTop();
            return Run(top, lua.LoadString(chunk, chunkName));
        }

        public object[] DoFile(string fileName)
        {
            return DoString(File.ReadAllText(fileName), "@" + Path.GetFileName(fileName));
        }

        /// <summary>Calls the global function named by a dotted path, such as "Module.func", when it exists.</summary>
        public void Call(string funcName)
        {
            int top = lua.GetTop();
            lua.RawGetInteger(LuaRegistry.Index, callRef);
            lua.PushString(funcName);
            Run(top, LuaStatus.OK);
        }

        object[] Run(int top, LuaStatus status)
        {
            if (status == LuaStatus.OK)
                status = lua.PCall(lua.GetTop() - top - 1, -1, 0);
            object[] results = new object[status == LuaStatus.OK ? lua.GetTop() - top : 0];
            for (int i = 0; i < results.Length; i++)
                results[i] = ToLua.ToObject(lua.Handle, top + 1 + i);
            string error = status == LuaStatus.OK ? null : lua.ToString(-1, false);
            lua.SetTop(top);
            if (error != null)
                throw new LuaException(error);
            return results;
        }

        void PushFunction(LuaCSFunction func)
        {
            LuaFunction function = new LuaFunction(func);
            alive.Add(function);
            lua.PushCFunction(function);
        }

        static int Log(IntPtr L)
        {
            Debug.Log(Lua.FromIntPtr(L).ToString(1, false));
            return 0;
        }
    }
}
