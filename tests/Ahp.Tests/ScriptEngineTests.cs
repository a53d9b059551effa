/*
 * Writes a Lua function that returns two results to a temporary file, loads it by name through
 * LuaEngine and checks both results of one call. It then checks that loading the deleted file
 * throws with the engine's fixed message prefix.
 */
using System;
using System.IO;
using ScriptEngine;
using Xunit;

namespace Ahp.Tests
{
    public class ScriptEngineTests
    {
        [Fact]
        public void RunsAFunctionOfAScriptAndNamesAMissingFile()
        {
            string path = Path.GetTempFileName();
            try
            {
                File.WriteAllText(path, "function weight(a, b) return a * b, a + b end");
                object[] r = new LuaEngine(path, "weight").Function.Call(3.0, 4.0);
                Assert.Equal(12.0, Convert.ToDouble(r[0]));
                Assert.Equal(7.0, Convert.ToDouble(r[1]));
            }
            finally
            {
                File.Delete(path);
            }
            // The file is gone by now, because the finally block deleted it.
            Exception e = Assert.Throws<Exception>(() => new LuaEngine(path, "weight"));
            Assert.StartsWith("无法载入脚本", e.Message);
        }
    }
}
