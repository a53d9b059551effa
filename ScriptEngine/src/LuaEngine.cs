using System;
using LuaInterface;

namespace ScriptEngine
{
	public class LuaEngine
	{
		Lua vm;
		LuaFunction function;

		public Lua VM{
			get{return vm;}
		}

		public LuaFunction Function{
			get{return function;}
		}

		/// <summary>
		/// Creates the Lua state, runs the script file, then looks up the named function; each
		/// stage's failure is rethrown with a message naming that stage and the inner error.
		/// </summary>
		public LuaEngine (string scriptFileName, string functionName)
		{
			try{
				vm = new Lua();
			}
			catch(Exception exc){
				throw new Exception("无法初始化Lua虚拟机！详细信息：\n" + exc.Message);
			}

			try{
				// Must run before the lookup, because the function exists only once the script has
				// run.
				vm.DoFile(scriptFileName);
			}
			catch(Exception exc){
				throw new Exception("无法载入脚本：\n" + scriptFileName + "\n详细信息：\n" + exc.Message);
			}

			try{
				function = vm.GetFunction(functionName);
			}
			catch(Exception exc){
				throw new Exception("无法获取函数：\n" + functionName + "\n详细信息：\n" + exc.Message);
			}
			// Covers a lookup that returns null instead of throwing.
			if(function == null){
				throw new Exception("无法获取函数：\n" + functionName);
			}
		}
	}
}
