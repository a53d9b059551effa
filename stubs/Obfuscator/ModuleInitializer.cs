// Stand-in for the obfuscator's module initialiser; it does nothing.
namespace Bootstrap
{
	public static class ModuleInitializer
	{
		public static void WarmUp()
		{
		}
	}
}
