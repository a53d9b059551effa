// Stand-in for the obfuscator's metadata-token resolver: the token is resolved in the calling assembly.
using System;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace Metadata.Resolution
{
	public static class MetadataResolver
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static RuntimeTypeHandle GetTypeHandle(int token)
		{
			return Assembly.GetCallingAssembly().ManifestModule.ResolveType(token).TypeHandle;
		}
	}
}
