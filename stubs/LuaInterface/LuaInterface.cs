// Stand-in for LuaInterface: the namespace that "using LuaInterface;" names. Its classes are NLua's,
// given their old names by LuaNames.cs, which the projects that use them compile in.
namespace LuaInterface
{
	public static class NamespaceAnchor
	{
	}
}
