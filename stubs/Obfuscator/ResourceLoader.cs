// Stand-in for the obfuscator's embedded-assembly loader; it does nothing.
namespace EmbeddedResources
{
	public static class ResourceLoader
	{
		public static void EnsureInitialized()
		{
		}
	}
}
