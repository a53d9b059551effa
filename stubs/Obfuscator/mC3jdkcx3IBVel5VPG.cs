// Stand-in for the obfuscator's metadata-token resolver: the token is resolved in the calling assembly.
using System;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace LOdoIimvp9KYJFJ7IO
{
	public static class mC3jdkcx3IBVel5VPG
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static RuntimeTypeHandle BTX35ZDWlTolA(int token)
		{
			return Assembly.GetCallingAssembly().ManifestModule.ResolveType(token).TypeHandle;
		}
	}
}
