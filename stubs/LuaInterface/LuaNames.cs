// Stand-in for LuaInterface: its class names handed on to NLua 1.7.9 (compiled into the project that uses them).
global using Lua = NLua.Lua;
global using LuaFunction = NLua.LuaFunction;
